using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>
	/// The recipes of the shipped data that hold whisking, straining, boiling, pasta making, blending and grating, each cooked from the
	/// kitchen's storage by typed lines as a player past the tutorial plays them, to its dish stored.
	/// </summary>
	[Collection( "Engine" )]
	public class RecipesATests
	{
		/// <summary>A finger going round the press point, three corners a turn: the drag's offsets.</summary>
		static string Turns( int turns, float radius )
		{
			var corners = Enumerable.Range( 0, 3 * turns + 1 ).Select( corner => corner * 120f * Mathf.Deg2Rad );
			return string.Concat( corners.Select( angle => System.FormattableString.Invariant( $" {Mathf.Cos( angle ) * radius:0.#} {Mathf.Sin( angle ) * radius:0.#}" ) ) );
		}

		static int strokes;

		/// <summary>
		/// The player's next line for the games NextMinigameLine does not know, read from the screen: the whisk stirred round the
		/// bowl, the grater stroked down and up in turn, the pasta machine's crank turned forward, the colander swung from side to
		/// side, the stove's and blender's power buttons tapped when they take input.
		/// </summary>
		internal static string NextLine()
		{
			if( JobTests.Active( "UI/Whisking/touchController" ) ) return "drag UI/Whisking/touchController" + Turns( 22, 30f );
			if( JobTests.Active( "UI/PastaMaking/touchController" ) ) return "drag UI/PastaMaking/touchController" + Turns( 12, 40f );
			if( JobTests.Active( "UI/Grating/touchController" ) ) return "swipe UI/Grating/touchController " + ( strokes++ % 2 == 0 ? "down" : "up" );
			if( JobTests.Active( "UI/Straining/touchController" ) ) return "drag UI/Straining/touchController" + string.Concat( Enumerable.Repeat( " 60 0 -60 0", 6 ) );
			foreach( string button in new[] { "Game/Kitchen/Stove/Burner/PowerButton", "Game/Kitchen/Blender/PowerButton" } )
				if( Host.SceneBuilder.Find( button ).GetComponent<PowerButton>().AcceptInput ) return "tap " + button;
			return null;
		}

		/// <summary>
		/// The recipe at those places of the lists cooked from the storage (JobTests.CookFromTheStorage); its steps' games, in order,
		/// each completed and scored (the recipe is read once the new start's recipes are loaded; setUp as the helper takes it).
		/// </summary>
		static List<string> Cook( int cuisine, int recipe, System.Func<Recipe> recipeOf, System.Action setUp = null )
		{
			RecipeController running = JobTests.CookFromTheStorage( cuisine, recipe, NextLine, new StringWriter(), setUp );
			Assert.Same( recipeOf(), running.Recipe );
			Assert.All( running.RecipeSteps, step => Assert.Equal( RecipeStepState.Completed, step.State ) );
			// Each game was played at its station in view: the typed moves scored.
			Assert.All( running.RecipeSteps, step => Assert.True( step.Score > 0, step.MinigameID.name + " scored" ) );
			return running.RecipeSteps.Select( step => step.MinigameID.name ).ToList();
		}

		[Fact]
		public void BlueberryPancakeIsWhiskedAndFriedFromNorthAmerican()
		{
			Assert.Equal( new[] { "IngredientSorting", "Whisking", "Boiling" }, Cook( 3, 1, () => Recipe.BlueberryPancake ) );
		}

		[Fact]
		public void LentilAndTomatoSoupIsStrainedAndBoiledFromSoups()
		{
			Assert.Equal( new[] { "IngredientSorting", "Straining", "Boiling" }, Cook( 6, 2, () => Recipe.LentilAndTomatoSoup ) );
		}

		[Fact]
		public void PhoIsKneadedMadeIntoPastaAndBoiledFromSoups()
		{
			Assert.Equal( new[] { "IngredientSorting", "Kneading", "PastaMaking", "Boiling" }, Cook( 6, 1, () => Recipe.Pho ) );
		}

		/// <summary>The pesto pasta, unlocked by the tutorial's reward box (its recipe reward), second in the Italian list.</summary>
		[Fact]
		public void PestoPastaIsKneadedMadeIntoPastaAndCombinedFromItalian()
		{
			System.Action unlocked = () => Pelsara.Jalribex.Rewards.RewardFabric.GetReward( "1 Recipe " + Recipe.PestoPasta.FullName )
				.Obtain( "Test", Pelsara.Jalribex.Backend.Daltavik.TrackLocation.RewardScreen );
			Assert.Equal( new[] { "IngredientSorting", "Kneading", "PastaMaking", "Combining" }, Cook( 1, 2, () => Recipe.PestoPasta, unlocked ) );
		}

		/// <summary>
		/// The Cakes and Pies, unlocked at level 2 (the followers of the parties that bring it): the apple pie, its rolling pin bought
		/// on its details, and the carrot cake, each cooked from the storage to a stored dish.
		/// </summary>
		[Fact]
		public void AtLevel2TheApplePieAndTheCarrotCakeAreBakedFromCakesAndPies()
		{
			System.Action level2 = () => Pelsara.Jalribex.PlayerData.LocalPlayer.Instance.AddFollowers( 300 );
			// The pin's coins leave none for a bag: the gems' one.
			string pinAndBag = "tap UI/RecipeDetailsWindow/buyableUtensilGui/priceButton\nwait 1\ntap UI/BuyPopupWindow/buyButton\nwait 3\n" + JobTests.ChooseARecipeAndBuyItsBag
				.Substring( JobTests.ChooseARecipeAndBuyItsBag.IndexOf( "tap UI/RecipeDetailsWindow" ) ).Replace( "itemTemplate[2]", "itemTemplate[3]" );
			RecipeController pie = JobTests.CookFromTheStorage( 2, 1, NextLine, new StringWriter(), level2, pinAndBag );
			Assert.Same( Recipe.ApplePie, pie.Recipe );
			Assert.Equal( new[] { "IngredientSorting", "Kneading", "Rolling", "Slicing", "Combining", "Baking" }, pie.RecipeSteps.Select( step => step.MinigameID.name ) );
			RecipeController cake = JobTests.CookFromTheStorage( 2, 2, NextLine, new StringWriter(), level2 );
			Assert.Same( Recipe.CarrotCake, cake.Recipe );
			Assert.Equal( new[] { "IngredientSorting", "Grating", "Whisking", "Baking" }, cake.RecipeSteps.Select( step => step.MinigameID.name ) );
		}

		[Fact]
		public void GreenSmoothieIsBlendedFromJuicesAndSmoothies()
		{
			Assert.Equal( new[] { "IngredientSorting", "Blending" }, Cook( 4, 1, () => Recipe.GreenSmoothie ) );
		}
	}
}
