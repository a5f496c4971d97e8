using System.IO;
using System.Linq;
using Jalribex.Tests.Start;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>The tutorial's last steps (the party's preparation and review, the quest board) played through the device's typed lines.</summary>
	[Collection( "Engine" )]
	public class TutorialQuestStepsTests
	{
		/// <summary>
		/// Step11: the tablet, the blog's coins collected, the party tile: both guests invited, the dish slot, Italian, Porchetta,
		/// the best bag bought and picked, cook, and the party screen's cook goes on to the kitchen.
		/// </summary>
		public const string PartyPreparation =
			"frames 30\n" +
			"tap Game/Kitchen/Tablet\n" +
			"frames 90\n" +
			"tap UI/HomeTabletWindow/BlockBlogReadyToCollect\n" +
			"frames 90\n" +
			"tap UI/HomeTabletWindow/BlockDinnerParty\n" +
			"frames 90\n" +
			"tap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[1]\n" +
			"tap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[2]\n" +
			"frames 30\n" +
			"tap UI/GuestInviteWindow/dishSlotGuis/itemTemplate[1]\n" +
			"frames 60\n" +
			"tap UI/CuisinesSelectionWindow/cuisineGuis/itemTemplate[1]\n" +
			"frames 60\n" +
			"tap UI/RecipesSelectionWindow/recipeGuis/itemTemplate[2]\n" +
			"frames 150\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[3]/buyButton\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[3]/packageShopGUI/priceButton\n" +
			"tap UI/BuyPopupWindow/buyButton\n" +
			"frames 30\n" +
			"tap UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[3]/toggle\n" +
			"frames 30\n" +
			"tap UI/RecipeDetailsWindow/cookButton\n" +
			"frames 60\n" +
			"tap UI/GuestInviteWindow/cookButton\n" +
			"frames 90\n" +
			"tap Game/Kitchen/ButtonSorting\n" +
			"wait 7\n";

		/// <summary>
		/// Step12 and on: the porchetta's fennel chopped, its result (the party is over), the party's result on the tablet (Step13
		/// starts): the comments read, the reward box opened, the farewells back to the kitchen (Step13 opens the home); the home's
		/// quest board, the rigged quest handed in (Step14).
		/// </summary>
		public static readonly string CookingAndQuestBoard =
			"tap Game/Kitchen/ButtonSlicing\n" +
			"wait 3\n" +
			string.Concat( Enumerable.Repeat( "tap UI/Chopping/touchController\nframes 3\n", 40 ) ) +
			"wait 5\n" +
			"tap UI/RecipeResultsWindow/continueButton\n" +
			"wait 5\n" +
			"tap Game/Kitchen/Tablet\n" +
			"wait 20\n" +
			"tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton\n" +
			"wait 20\n" +
			"tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton\n" +
			"wait 20\n" +
			"tap UI/DinnerPartyResultWindow/feedController/Rewards/openButton\n" +
			"wait 40\n" +
			"tap UI/HomeTabletWindow/BlockQuests\n" +
			"frames 150\n" +
			"tap UI/QuestsTabletWindow/selectedQuestView/completeQuestButton\n" +
			"frames 180\n";

		readonly StringWriter printed = new StringWriter();

		void Play( string lines )
		{
			var device = new Host.Device( printed );
			foreach( string line in lines.Split( '\n' ) ) device.Execute( line );
		}

		/// <summary>
		/// A new player's start as Steps 1-10 leave it, through the game's own calls: the running first step stopped in the
		/// kitchen, its starter party cooked and shown (the blog's entry, the followers), an hour on (the blog's coins ripe),
		/// the party timer run out; then Step11's own test start, Step11 the last step as its own start makes it.
		/// </summary>
		static void StartAtStep11()
		{
			TestGame.Boot();
			TutorialID.Step1.Tutorial.Cancel();
			WindowID.Main.TutorialOutro.GetWindow().Close();
			WindowID.Main.Navigation.GetWindow().Open();
			var recipes = Pelsara.Jalribex.Gameplay.Products.Recipes.RecipeService.Instance.RunningRecipes;
			Pelsara.Framework.Routines.Routine.Start( Pelsara.Jalribex.Tutorial.Tutorials.Step1Tutorial.CreateDinnerPartyEnumerator() );
			for( int i = 0; i < 300 && recipes.Count == 0; i++ ) EngineLoop.Frame( Host.Scene.FrameTime );
			recipes[0].ForceComplete();
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			LocalPlayer.Instance.GetDinnerPartyToBeDisplayed().SetDisplayed( true );
			LocalPlayer.Instance.AddFollowers( 50 );
			LocalPlayer.Instance.FollowerRewardTimer.SetRemainingTime( 0 );
			LocalPlayer.Instance.SetPartyTimer( new Pelsara.Jalribex.Timers.PersistentTimer( System.TimeSpan.Zero, Pelsara.Jalribex.Timers.InitialTimerState.Running ) );
			TutorialSystem.Instance.SetLastTutorialID( TutorialID.Step11 );
			TutorialID.Step11.Tutorial.TestPlay();
		}

		/// <summary>The sorting's picks: the shelf spot of the ingredient the bar asks for (the fennel), ten times.</summary>
		string SortingPicks()
		{
			var spot = Host.SceneBuilder.Find( "Game/Kitchen/SortingShelf" ).GetComponentsInChildren<Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting.IngredientSpot>()
				.Single( s => s.Product != null && s.Product.name == "Fennel" );
			return string.Concat( Enumerable.Repeat( "tap " + Host.SceneBuilder.Path( spot.gameObject ) + "\nwait 0.5\n", 10 ) ) + "wait 5\n";
		}

		[Fact]
		public void ThePartysPreparationReviewAndTheQuestBoardsRiggedQuestPlayTheTutorialToItsEndWhichASaveKeeps()
		{
			StartAtStep11();
			Play( PartyPreparation );
			// Step11 is played once the party is on (it waited for the blog's coins collected): the porchetta's recipe runs.
			Assert.True( TutorialID.Step11.Tutorial.HasPlayed );
			Assert.Equal( "Porchetta", Pelsara.Jalribex.Gameplay.Products.Recipes.RecipeService.Instance.RunningRecipes.Single().Recipe.name );
			Assert.False( TutorialID.Step12.Tutorial.HasPlayed );

			Play( SortingPicks() + CookingAndQuestBoard );
			Assert.True( TutorialID.Step12.Tutorial.HasPlayed );
			Assert.True( TutorialID.Step13.Tutorial.HasPlayed );
			Assert.True( TutorialID.Step14.Tutorial.HasPlayed );
			Assert.True( LocalPlayer.Instance.HasPlayedTutorial() );
			Assert.True( TutorialSystem.Instance.HasPlayedTutorial() );
			Assert.False( TutorialSystem.Instance.IsTutorialEnabled );
			Assert.DoesNotContain( "? ", printed.ToString() );
			Application.Quit();

			string restarted = HostProcess.Run( Application.persistentDataPath, "" );
			Assert.Contains( "Tutorial: off", restarted );
		}
	}
}
