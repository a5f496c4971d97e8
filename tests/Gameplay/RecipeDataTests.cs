using System.Linq;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Utensils;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class RecipeDataTests
	{
		[Fact]
		public void AShippedRecipeHasItsMinigameChainIngredientsAndUtensils()
		{
			Recipe pizza = Recipe.PizzaMargherita;

			Assert.True( pizza.IsVisible );
			Assert.Same( Cuisine.Italian, pizza.Cuisine );
			Assert.Contains( pizza, Cuisine.Italian.Recipes );
			Assert.Equal( new[] { MinigameID.Kneading, MinigameID.Rolling, MinigameID.Slicing, MinigameID.Chopping, MinigameID.Combining, MinigameID.Baking },
				pizza.Dependencies.Select( product => product.MinigameID ) );
			Assert.Equal( new[] { "Basil", "Flour", "Mozzarella", "Tomato" }, pizza.RequiredIngredients.Select( ingredient => ingredient.Name ).OrderBy( name => name ) );
			Assert.Equal( new Utensil[] { BuyableUtensil.ChefsKnife1 }, pizza.RequiredUtensils );
			Assert.Same( BuyableUtensil.RollingPin1, Recipe.ApplePie.DependsOnUtensil );
		}
	}
}
