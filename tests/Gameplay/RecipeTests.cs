using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class RecipeTests
	{
		[Fact]
		public void ARecipeIsNotStartedWithoutABagOfTheIngredientsChosen()
		{
			Kitchen.BootPastTutorial();
			var recipes = ServiceLocator.Instance.GetService<RecipeService>();
			Assert.True( Recipe.PizzaMargherita.CanBeMade );
			Assert.Equal( 0, LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level3].OwnedCount );

			Assert.Throws<InvalidOperationException>( () => recipes.StartNewRecipe( new SelectedRecipe( Recipe.PizzaMargherita, IngredientQualityType.Level3 ) ) );

			Assert.Empty( recipes.RunningRecipes );
			Assert.True( recipes.CanStartNewRecipe );
			Assert.False( recipes.HasFocusedRecipe );
		}
	}
}
