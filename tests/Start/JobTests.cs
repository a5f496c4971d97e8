using System.Globalization;
using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting;
using Pelsara.Jalribex.Gameplay.Minigames.Kneading;
using Pelsara.Jalribex.Gameplay.Minigames.Rolling;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.UI.Tablet;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>A job played from the start with the device's typed lines, as the README's example session plays it.</summary>
	[Collection( "Engine" )]
	public class JobTests
	{
		/// <summary>The README's example: from the kitchen's storage, an empty dish slot, Italian, Pizza Margherita, a level 2 ingredient bag bought and picked.</summary>
		public const string ChooseARecipeAndBuyItsBag =
			"tap Game/Kitchen/ButtonInventory\n" +
			"frames 30\n" +
			"tap UI/InventoryWindow/Dishes/dishesGuis/itemTemplate[1]/Empty\n" +
			"frames 30\n" +
			"tap UI/CuisinesSelectionWindow/cuisineGuis/itemTemplate[1]\n" +
			"frames 30\n" +
			"tap UI/RecipesSelectionWindow/recipeGuis/itemTemplate[1]\n" +
			"frames 30\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/buyButton\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/packageShopGUI/priceButton\n" +
			"tap UI/BuyPopupWindow/buyButton\n" +
			"frames 30\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]/toggle\n" +
			"frames 30\n" +
			"show\n";

		[Fact]
		public void FromTheKitchenTheStorageLeadsToARecipeToCookAndItsBagIsBoughtAndPicked()
		{
			TestGame.BootPastTutorial();
			var inventory = ServiceLocator.Instance.GetService<SpilService>().Inventory;
			int coins = inventory.SoftCurrency.Value;
			int bags = LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level2].OwnedCount;

			var printed = new StringWriter();
			var device = new Host.Device( printed );
			device.Play( ChooseARecipeAndBuyItsBag );

			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			Assert.Same( Recipe.PizzaMargherita, Assert.IsAssignableFrom<IRecipeWindow>( windows.FocussedWindow ).Recipe );
			Assert.Equal( bags + 1, LocalPlayer.Instance.IngredientBags[IngredientQualityType.Level2].OwnedCount );
			Assert.True( inventory.SoftCurrency.Value < coins, "the bag was paid for with coins" );
			Assert.Contains( "window RecipeDetails (Default), focussed", printed.ToString() );
			Assert.Contains( "itemTemplate[2]/countText: \"" + ( bags + 1 ) + "\"", printed.ToString() );
			Assert.DoesNotContain( "? ", printed.ToString() );

			// The details' leaderboard ranks the recipe's high scores from 1, the player's line among them.
			device.Play( "tap UI/RecipeDetailsWindow/recipeOptionsBar/leaderboadButton\nframes 30\nshow" );
			Assert.Contains( "window RecipeLeaderboardTabletWindow (Default), focussed", printed.ToString() );
			Assert.Contains( "UI/RecipeLeaderboardTabletWindow/entriesText: \"1. ", printed.ToString() );
		}

		/// <summary>
		/// The recipe picked, cooked: Cook on its details, then each step the phone lists tapped (the camera goes to its
		/// station) and played. The minigames' lines follow what the screen shows, as a player reads it: the sorting bar's
		/// ingredients on the shelf, the kneading targets as they show, the rolling arrow's way, the knife over the
		/// tomato, the chopping and combining taps, the oven's power button; then Continue on the results.
		/// </summary>
		internal static string NextMinigameLine()
		{
			GameObject ui = Host.SceneBuilder.Find( "UI" );
			if( Active( "UI/IngredientSorting" ) )
			{
				var asked = ui.GetComponentsInChildren<TargetIngredientGUI>().Where( slot => slot.IsUsed && slot.Product != null ).Select( slot => slot.Product ).ToList();
				IngredientSpot spot = Host.SceneBuilder.Find( "Game/Kitchen/SortingShelf" ).GetComponentsInChildren<IngredientSpot>().FirstOrDefault( s => asked.Contains( s.Product ) );
				return spot != null ? "tap " + Host.SceneBuilder.Path( spot.gameObject ) + "\nwait 0.5" : "frames 3";
			}
			KneadTarget2D target = Object.FindObjectsOfType<KneadTarget2D>().FirstOrDefault( t => t.IsShowing );
			if( target != null ) return "tap " + Host.SceneBuilder.Path( target.gameObject );
			SwipeArrowGUI arrow = ui.GetComponentInChildren<SwipeArrowGUI>();
			if( arrow != null && Active( "UI/Rolling/arrowController/touchController" ) )
			{
				float angle = arrow.transform.localEulerAngles.z * Mathf.Deg2Rad;
				return string.Format( CultureInfo.InvariantCulture, "drag UI/Rolling/arrowController/touchController {0:0} {1:0}", -Mathf.Sin( angle ) * 200f, Mathf.Cos( angle ) * 200f );
			}
			foreach( string line in new[] { "swipe UI/Slicing/touchController down", "tap UI/Chopping/touchController", "tap UI/Combining/touchController", "tap Game/Kitchen/Oven/PowerButton" } )
				if( Active( line.Split( ' ' )[1] ) && ( !line.Contains( "Oven" ) || Host.SceneBuilder.Find( "Game/Kitchen/Oven/PowerButton" ).GetComponent<Pelsara.Jalribex.Gameplay.Kitchen.PowerButton>().AcceptInput ) )
					return line;
			return "frames 3";
		}

		/// <summary>The oven times in the game's data are real time (two or three minutes): none while the test plays, put back after.</summary>
		internal static void WithNoOvenTime( System.Action play )
		{
			var timers = Resources.Load<Pelsara.Jalribex.Sheets.PassiveTimersSheet>( "Sheets/PassiveTimersSheet" );
			var duration = typeof( Pelsara.Jalribex.Sheets.PassiveTimersRecord ).GetField( "duration", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );
			var baking = Enumerable.Range( 0, timers.Count ).Select( i => timers[i] ).Where( row => row.Duration > 0 ).ToDictionary( row => row, row => row.Duration );
			foreach( var row in baking.Keys ) duration.SetValue( row, 0 );
			try { play(); }
			finally { foreach( var row in baking ) duration.SetValue( row.Key, row.Value ); }
		}

		/// <summary>
		/// The running recipe's steps played one by one from the phone and their stations (the oven's a second time once the pizza is
		/// baked); nextLine, when given, reads the screen for the player's next line before NextMinigameLine does; until, when
		/// given, ends the play once it holds.
		/// </summary>
		internal static void CookTheRunningRecipe( Host.Device device, StringWriter printed, System.Func<string> nextLine = null, System.Func<bool> until = null )
		{
			var minigames = ServiceLocator.Instance.GetService<MinigameService>();
			var running = ServiceLocator.Instance.GetService<RecipeService>().RunningRecipes;
			Assert.True( running.Count == 1, printed.ToString() );
			RecipeController recipe = running[0];
			for( int played = 0; played < 10 && recipe.HasStepsLeft() && !( until?.Invoke() ?? false ); played++ )
			{
				// The phone's first step tapped takes the camera to the overview holding its station; the station is tapped.
				device.Execute( "tap UI/Phone/phoneRecipeStepGuis/itemTemplate[1]" );
				device.Execute( "wait 2" );
				RecipeStep step = Host.SceneBuilder.Find( "UI/Phone/phoneRecipeStepGuis/itemTemplate[1]" ).GetComponent<Pelsara.Jalribex.UI.Phone.PhoneRecipeStepGUI>().RecipeStep;
				var station = Host.SceneBuilder.Find( "Game/Kitchen" ).GetComponentsInChildren<Pelsara.Jalribex.UI.Environment.EnvironmentButton>().First( button => button.LocationID == step.MinigameID.EnvironmentButtonID );
				device.Execute( "tap " + Host.SceneBuilder.Path( station.gameObject ) );
				device.Execute( "wait 2" );
				// A station with two steps ready (the knife's slicing and chopping) asks which: the step's icon is tapped.
				var icon = Host.SceneBuilder.Find( "UI" ).GetComponentsInChildren<Pelsara.Jalribex.UI.Navigation.ProductStatusIconGUI>().FirstOrDefault( shown => shown.RecipeStep == step );
				if( !minigames.IsInMinigame && icon != null ) device.Execute( "tap " + Host.SceneBuilder.Path( icon.gameObject ) );
				device.Execute( "frames 30" );
				Assert.True( minigames.IsInMinigame, printed.ToString() );
				for( int i = 0; i < 600 && minigames.IsInMinigame; i++ )
					device.Play( nextLine?.Invoke() ?? NextMinigameLine() );
				device.Execute( "frames 30" );
			}
		}

		/// <summary>
		/// A player past the tutorial's start: from the storage, an empty dish slot, the cuisine and recipe at their places in the
		/// lists (after setUp, when given), a level 2 bag bought and picked (or the details' lines given), Cook; each step played from the
		/// phone (nextLine as CookTheRunningRecipe takes it; no oven time); the results' continue. The recipe cooked, its dish
		/// stored with a score; the running recipe is returned.
		/// </summary>
		internal static RecipeController CookFromTheStorage( int cuisine, int recipe, System.Func<string> nextLine, StringWriter printed, System.Action setUp = null, string onTheDetails = null )
		{
			TestGame.BootPastTutorial();
			setUp?.Invoke();
			var device = new Host.Device( printed );
			string choose = ChooseARecipeAndBuyItsBag.Replace( "cuisineGuis/itemTemplate[1]", "cuisineGuis/itemTemplate[" + cuisine + "]" )
				.Replace( "recipeGuis/itemTemplate[1]", "recipeGuis/itemTemplate[" + recipe + "]" );
			if( onTheDetails != null ) choose = choose.Substring( 0, choose.IndexOf( "tap UI/RecipeDetailsWindow" ) ) + onTheDetails;
			device.Play( choose );
			device.Execute( "tap UI/RecipeDetailsWindow/cookButton" );
			device.Execute( "frames 60" );
			RecipeController running = Assert.Single( ServiceLocator.Instance.GetService<RecipeService>().RunningRecipes );
			WithNoOvenTime( () => CookTheRunningRecipe( device, printed, nextLine ) );
			device.Execute( "tap UI/RecipeResultsWindow/continueButton" );
			device.Execute( "frames 30" );

			Assert.Empty( ServiceLocator.Instance.GetService<RecipeService>().RunningRecipes );
			StoredDish dish = Assert.Single( ServiceLocator.Instance.GetService<DishInventoryService>().GetStoredDishes() );
			Assert.Same( running.Recipe, dish.Recipe );
			Assert.True( dish.TotalScore > 0 );
			Assert.DoesNotContain( "? ", printed.ToString() );
			return running;
		}

		/// <summary>
		/// At level 2 (two recipe slots) two pizzas started from the storage, the second on a gems' bag: the second, started last,
		/// is focussed. The phone's row of the first's step focuses the first, and its station then starts that step.
		/// </summary>
		[Fact]
		public void WithTwoRecipesRunningThePhoneRowOfAStepFocusesItsRecipe()
		{
			TestGame.BootPastTutorial();
			LocalPlayer.Instance.AddFollowers( 300 );
			var device = new Host.Device( new StringWriter() );
			var recipes = ServiceLocator.Instance.GetService<RecipeService>();
			string second = ChooseARecipeAndBuyItsBag.Replace( "itemTemplate[2]", "itemTemplate[3]" ).Replace( "itemTemplate[1]/Empty", "itemTemplate[2]/Empty" );
			device.Play( ChooseARecipeAndBuyItsBag + "tap UI/RecipeDetailsWindow/cookButton\nframes 60\n" + second + "tap UI/RecipeDetailsWindow/cookButton\nframes 60" );
			Assert.Equal( 2, recipes.RunningRecipes.Count );
			Assert.Same( recipes.RunningRecipes[1], recipes.FocusedRecipeController );

			device.Play( "tap UI/Phone/phoneRecipeStepGuis/itemTemplate[1]\nwait 2\ntap Game/Kitchen/ButtonSorting\nframes 30" );
			Assert.Same( recipes.RunningRecipes[0], recipes.FocusedRecipeController );
			Assert.True( ServiceLocator.Instance.GetService<MinigameService>().IsInMinigame );
			Assert.Same( recipes.RunningRecipes[0].RecipeSteps[0], ServiceLocator.Instance.GetService<MinigameService>().LastPlayedRecipeStep );
		}

		/// <summary>
		/// A pizza cooked up to its baking, left in the oven on its two minutes; the player leaves. The next start's phone lists the
		/// recipe's running step from the start.
		/// </summary>
		[Fact]
		public void ARestartedGamesPhoneListsTheStepStillRunning()
		{
			TestGame.BootPastTutorial();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			device.Play( ChooseARecipeAndBuyItsBag + "tap UI/RecipeDetailsWindow/cookButton\nframes 60" );
			RecipeStep baking = Assert.Single( ServiceLocator.Instance.GetService<RecipeService>().RunningRecipes ).RecipeSteps.Last();
			CookTheRunningRecipe( device, printed, null, () => baking.State == RecipeStepState.InProgress );
			Assert.False( baking.IsTimerComplete );
			Application.Quit();

			string restarted = HostProcess.Run( Application.persistentDataPath, "" );
			Assert.Contains( "UI/Phone/phoneRecipeStepGuis/itemTemplate[1]/descriptionText: \"NOLOC:BakedPizza\"", restarted );
		}

		internal static bool Active( string path )
		{
			GameObject target = Host.SceneBuilder.Find( path );
			return target != null && target.activeInHierarchy;
		}

		/// <summary>The pizza cooked from the phone, its dough left unkneaded; the results show its stars, then its dish is stored.</summary>
		[Fact]
		public void ThePickedRecipeIsCookedStepByStepFromThePhoneAndItsDishStored()
		{
			TestGame.BootPastTutorial();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			var recipes = ServiceLocator.Instance.GetService<RecipeService>();
			RecipeController running = null;
			WithNoOvenTime( () =>
			{
				device.Play( ChooseARecipeAndBuyItsBag );
				device.Execute( "tap UI/RecipeDetailsWindow/cookButton" );
				device.Execute( "frames 60" );
				running = Assert.Single( recipes.RunningRecipes );
				// The dough is left unkneaded: its targets show and go untapped.
				CookTheRunningRecipe( device, printed, () => Object.FindObjectsOfType<KneadTarget2D>().Any( target => target.IsShowing ) ? "frames 3" : null );
			} );
			Assert.Empty( ServiceLocator.Instance.GetService<DishInventoryService>().GetStoredDishes() );
			device.Execute( "show" );
			Assert.Contains( "window RecipeResults (Default), focussed", printed.ToString() );
			// The results' row shows the steps' average stars: the unkneaded dough's none keep it below three.
			Assert.Equal( 0, running.RecipeSteps.Single( step => step.MinigameID == MinigameID.Kneading ).StarCount );
			Assert.Equal( 2, running.AverageStarCount );
			Assert.Contains( "UI/RecipeResultsWindow/starResults/star2: image", printed.ToString() );
			Assert.DoesNotContain( "UI/RecipeResultsWindow/starResults/star3", printed.ToString() );
			device.Execute( "tap UI/RecipeResultsWindow/continueButton" );
			device.Execute( "frames 30" );

			Assert.Empty( recipes.RunningRecipes );
			StoredDish dish = Assert.Single( ServiceLocator.Instance.GetService<DishInventoryService>().GetStoredDishes() );
			Assert.Same( Recipe.PizzaMargherita, dish.Recipe );
			Assert.True( dish.TotalScore > 0 );
			Assert.DoesNotContain( "? ", printed.ToString() );
		}
	}
}
