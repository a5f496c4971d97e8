using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>The screens' jobs the other start tests don't reach, played with the device's typed lines past the tutorial.</summary>
	[Collection( "Engine" )]
	public class ScreenJobTests
	{
		private readonly StringWriter printed = new StringWriter();
		private readonly Host.Device device;

		public ScreenJobTests()
		{
			device = new Host.Device( printed );
		}

		private void Play( string lines )
		{
			device.Play( lines );
		}

		/// <summary>The path of the shown object under parent whose text child name reads text, as a player finds it on screen.</summary>
		private static string Shown( string parent, string name, string text )
		{
			Text label = Host.SceneBuilder.Find( parent ).GetComponentsInChildren<Text>().Last( shown => shown.name == name && shown.text == text );
			return Host.SceneBuilder.Path( label.transform.parent.gameObject );
		}

		/// <summary>
		/// From the recipe's details on, JobTests' lines with the bag of the given level (1: coins, 2: coins, 3: gems) bought
		/// unless the details show one owned, and picked; Cook, the recipe cooked from the phone, and the results' Continue.
		/// </summary>
		private void BuyABagAndCook( int bag = 2, System.Func<string> nextLine = null )
		{
			string row = "UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[" + bag + "]";
			string details = JobTests.ChooseARecipeAndBuyItsBag;
			details = details.Substring( details.IndexOf( "tap UI/RecipeDetailsWindow" ) ).Replace( "UI/RecipeDetailsWindow/ingredientBagGuis/itemTemplate[2]", row );
			if( Host.SceneBuilder.Find( row + "/countText" ).GetComponent<Text>().text != "0" ) details = details.Substring( details.IndexOf( "tap " + row + "/toggle" ) );
			JobTests.WithNoOvenTime( () =>
			{
				Play( details + "tap UI/RecipeDetailsWindow/cookButton\nframes 60" );
				JobTests.CookTheRunningRecipe( device, printed, nextLine );
			} );
			Play( "tap UI/RecipeResultsWindow/continueButton\nframes 30" );
		}

		/// <summary>A pizza cooked as JobTests plays it, from the storage's empty slot; its dish stored.</summary>
		private void CookAPizza( int bag = 2, int slot = 1 )
		{
			Play( JobTests.ChooseARecipeAndBuyItsBag.Substring( 0, JobTests.ChooseARecipeAndBuyItsBag.IndexOf( "tap UI/RecipeDetailsWindow" ) ).Replace( "itemTemplate[1]/Empty", "itemTemplate[" + slot + "]/Empty" ) );
			BuyABagAndCook( bag );
		}

		/// <summary>The storage's dish tapped shows its price, Sell pays it and empties the slot; the utensils tab lists the utensils.</summary>
		[Fact]
		public void FromTheStorageAStoredDishIsSold()
		{
			TestGame.BootPastTutorial();
			var dishes = ServiceLocator.Instance.GetService<DishInventoryService>();
			CookAPizza();
			StoredDish dish = Assert.Single( dishes.GetStoredDishes() );
			int coins = LocalPlayer.Instance.SoftCurrency.Value;

			Play( "tap Game/Kitchen/ButtonInventory\nframes 30\n" +
				"tap UI/InventoryWindow/Dishes/dishesGuis/itemTemplate[1]/Full\nframes 10\nshow\n" +
				"tap UI/InventoryWindow/Dishes/selectedView/sellDishButton\nframes 30\n" +
				"tap UI/InventoryWindow/UtensilsButton\nframes 30\nshow" );

			string shown = printed.ToString();
			Assert.Contains( "UI/InventoryWindow/Dishes/selectedView/price: \"" + dish.SellPrice + "\"", shown );
			Assert.Empty( dishes.GetStoredDishes() );
			Assert.Equal( coins + dish.SellPrice, LocalPlayer.Instance.SoftCurrency.Value );
			Assert.Contains( "UI/InventoryWindow/Utensils/utensilGuis/itemTemplate[4]/Locked/title: \"NOLOC:BuyableUtensilsRollingPin\"", shown );
			Assert.DoesNotContain( "? ", shown );

			// Four dishes finished into the three slots: the full storage's popup, whose keep goes back to the storage.
			for( int i = 0; i < 4; i++ ) Gameplay.DishInventoryTests.FinishRecipe( 500f );
			Play( "frames 10\ntap UI/InventoryFullPopupWindow/storageButton\nframes 30" );
			Assert.Equal( WindowID.Main.Inventory, ServiceLocator.Instance.GetService<IWindowService>().FocussedWindow.ID );
			Assert.NotEqual( WindowState.Shown, Host.SceneBuilder.Find( "UI/InventoryFullPopupWindow" ).GetComponent<Window>().State );
		}

		/// <summary>A party for the first two guests, its one dish slot given the storage's first dish (the choice popup), thrown; its result's comments read.</summary>
		const string ServeAStoredDish =
			"tap Game/Kitchen/Tablet\nwait 1\ntap UI/HomeTabletWindow/BlockDinnerParty\nwait 1\n" +
			"tap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[1]\ntap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[2]\n" +
			"tap UI/GuestInviteWindow/dishSlotGuis/itemTemplate[1]\nwait 1\nshow\n" +
			"tap UI/InventorySelectPopupWindow/selectInventoryButton\nwait 1\nshow\n" +
			"tap UI/InventorySelectPopupWindow/dishGUIs/itemTemplate[1]\ntap UI/InventorySelectPopupWindow/selectButton\nwait 1\n" +
			"tap UI/GuestInviteWindow/cookButton\nwait 20\nshow\n" +
			"tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton\nwait 20\n" +
			"tap UI/DinnerPartyResultWindow/feedController/GuestComments/continueButton\nwait 20\n";

		/// <summary>The level-up popup shown over the result, continued.</summary>
		const string LevelUp = "show\ntap UI/LevelUpPopup/continueButton\nwait 5\n";

		/// <summary>Its reward box opened, the tablet closed.</summary>
		const string OpenTheRewardAndClose = "tap UI/DinnerPartyResultWindow/feedController/Rewards/openButton\nwait 40\ntap UI/TabletHeaderWindow/closeButton\nwait 1";

		/// <summary>
		/// After a first party (PartyJobTests' lines), a pizza cooked and stored (a level 1 bag: the coins left buy no level 2 one),
		/// then a second party: its dish slot tapped asks cook or serve from the storage (the inventory's choice popup); the
		/// stored pizza picked is served, the party's result follows at once with no cooking, and its followers bring level 1
		/// (the level-up popup). The storage then offers its next dish slot, bought with gems.
		/// </summary>
		[Fact]
		public void AStoredDishIsServedAtASecondPartyAndItsLevelUpLetsTheStorageSellASlot()
		{
			TestGame.BootPastTutorial();
			var dishes = ServiceLocator.Instance.GetService<DishInventoryService>();
			PartyJobTests.ThrowAParty( device, printed );
			Play( "tap UI/TabletHeaderWindow/closeButton\nwait 1" );
			CookAPizza( 1 );
			StoredDish dish = Assert.Single( dishes.GetStoredDishes() );
			Assert.Equal( 0, LocalPlayer.Instance.Level.Value );
			int slots = dishes.UnlockedDishCount;
			Assert.DoesNotContain( "? ", printed.ToString() );
			printed.GetStringBuilder().Clear();

			Play( ServeAStoredDish + LevelUp + OpenTheRewardAndClose + "\ntap Game/Kitchen/ButtonInventory\nframes 30\nshow" );
			int gems = LocalPlayer.Instance.HardCurrency.Value;
			Play( "tap UI/InventoryWindow/Dishes/dishesGuis/itemTemplate[4]/Purchasable\nframes 10\nshow\ntap UI/BuyPopupWindow/buyButton\nwait 3\nshow" );

			string shown = printed.ToString();
			Assert.Contains( "window InventorySelectPopupWindow (Popup), focussed", shown );
			Assert.Contains( "UI/InventorySelectPopupWindow/dishGUIs/itemTemplate[1]/Scored/score: \"" + dish.TotalScore + "\"", shown );
			Assert.Contains( "window DinnerPartyResult (Default), focussed", shown );
			Assert.Contains( LocalPlayer.Instance.CombinedBlogEntries.OfType<DinnerPartyBlogEntry>(), party => party.DinnerPartySession.Recipes.Single().DishStored == dish );
			Assert.Empty( ServiceLocator.Instance.GetService<RecipeService>().RunningRecipes );
			Assert.Contains( "window LevelUpPopup (Popup), focussed", shown );
			Assert.Equal( 1, LocalPlayer.Instance.Level.Value );
			Assert.Contains( "UI/BuyPopupWindow/descriptionText: \"Unlock an extra dish slot for 20?\"", shown );
			Assert.Equal( slots + 1, dishes.UnlockedDishCount );
			// The storage reloaded: the bought slot counted in its header, the popup closed.
			string after = shown.Substring( shown.LastIndexOf( "tapped UI/BuyPopupWindow/buyButton" ) );
			Assert.Contains( "slotsAmount/slotsAmount: \"" + ( slots + 1 ) + " / " + dishes.MaxDishCount + "\"", after );
			Assert.DoesNotContain( "window BuyPopupWindow", after );
			Assert.Equal( gems - 20, LocalPlayer.Instance.HardCurrency.Value );
			Assert.DoesNotContain( "? ", shown );
		}

		/// <summary>
		/// A pizza cooked and stored, the rolling pin bought; the player quits and the program starts again on the same save
		/// (a second boot on its folder): the wallet, the bags, the utensil and the stored dish are what the first start left.
		/// A party then served that dish ends in its result with its followers.
		/// </summary>
		[Fact]
		public void AfterARestartThePlayersWalletBagsUtensilAndStoredDishAreKeptAndAPartyBringsItsFollowers()
		{
			TestGame.BootPastTutorial();
			CookAPizza( 1 );
			var pin = Recipe.ApplePie.DependsOnUtensil;
			pin.Buy( null );
			StoredDish dish = Assert.Single( ServiceLocator.Instance.GetService<DishInventoryService>().GetStoredDishes() );
			Assert.Same( Recipe.PizzaMargherita, dish.Recipe );
			float score = dish.TotalScore;
			int coins = LocalPlayer.Instance.SoftCurrency.Value, gems = LocalPlayer.Instance.HardCurrency.Value, followers = LocalPlayer.Instance.FollowerCountAsInt;
			int[] bags = LocalPlayer.Instance.IngredientBags.ItemsAsList.Select( bag => bag.OwnedCount ).ToArray();
			Assert.True( pin.IsOwned );
			UnityEngine.Application.Quit();

			TestGame.Boot( dataFolder: UnityEngine.Application.persistentDataPath );
			Assert.Equal( coins, LocalPlayer.Instance.SoftCurrency.Value );
			Assert.Equal( gems, LocalPlayer.Instance.HardCurrency.Value );
			Assert.Equal( bags, LocalPlayer.Instance.IngredientBags.ItemsAsList.Select( bag => bag.OwnedCount ) );
			Assert.True( Recipe.ApplePie.DependsOnUtensil.IsOwned );
			StoredDish kept = Assert.Single( ServiceLocator.Instance.GetService<DishInventoryService>().GetStoredDishes() );
			Assert.Same( Recipe.PizzaMargherita, kept.Recipe );
			Assert.Equal( score, kept.TotalScore );
			Play( ServeAStoredDish + "show" );

			string shown = printed.ToString();
			Assert.Contains( "window DinnerPartyResult (Default), focussed", shown );
			// The followers' block shows them in the first level's band, which starts at none.
			Assert.True( LocalPlayer.Instance.FollowerCountAsInt > followers );
			Assert.Contains( "Followers/playerProgressionText: \"" + LocalPlayer.Instance.FollowerCountAsInt + "/", shown );
			Assert.DoesNotContain( "? ", shown );
		}

		/// <summary>
		/// The daily challenge opened from the phone's notification, each of its recipes cooked from its Cook on the challenges
		/// screen (a level 1 bag bought: the coins buy no three level 2 ones; a dish a full storage can't take, sold), the screen
		/// reopened from the home's tile after each.
		/// </summary>
		private void CookTheChallengesRecipes( DailyChallengeQuest challenge )
		{
			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			Play( "tap " + Shown( "UI/Phone", "titleText", "A new daily challenge is waiting!" ) + "/button\nwait 2" );
			Assert.Equal( WindowID.Main.Challenges, windows.FocussedWindow.ID );
			foreach( Recipe recipe in challenge.Recipes.ToList() )
			{
				Play( "tap " + Shown( "UI/ChallengesTabletWindow/DailyChallenge", "recipeNameText", recipe.DisplayName ) + "/cookButton\nwait 2" );
				Assert.Same( recipe, Assert.IsAssignableFrom<Pelsara.Jalribex.UI.Tablet.IRecipeWindow>( windows.FocussedWindow ).Recipe );
				BuyABagAndCook( 1, () => RecipesATests.NextLine() ?? RecipesBTests.NextLine() );
				// A full storage offers to sell the new dish: sold.
				if( JobTests.Active( "UI/InventoryFullPopupWindow" ) ) Play( "tap UI/InventoryFullPopupWindow/sellButton\nwait 1" );
				Play( "tap Game/Kitchen/Tablet\nwait 1\ntap UI/HomeTabletWindow/BlockChallenge\nwait 2" );
				Assert.Equal( ObjectiveState.Complete, challenge.GetState( recipe ) );
			}
			Assert.True( challenge.IsCompleted );
		}

		/// <summary>
		/// The daily challenge of the start's seed 2 (a green smoothie, a porchetta, a quiche) opened from the phone, each of its
		/// recipes cooked from its Cook on the challenges screen (a level 1 bag bought: the coins buy no three level 2 ones; the
		/// minigames RecipesATests and RecipesBTests play), the screen reopened from the home's tile after each; then its reward,
		/// one box of ingredient bags, collected there: the bags given at once, the collected state showing the next challenge's timer.
		/// </summary>
		[Fact]
		public void TheDailyChallengesThreeRecipesAreCookedAndItsRewardCollected()
		{
			UnityEngine.Random.InitState( 2 );
			TestGame.BootPastTutorial();
			var challenge = LocalPlayer.Instance.DailyChallengeQuest;
			var bag = Assert.IsType<Pelsara.Jalribex.Rewards.IngredientBagReward>( Assert.Single( challenge.RewardBox.Rewards ) );
			CookTheChallengesRecipes( challenge );
			Assert.False( challenge.IsRewardGiven );
			int bags = LocalPlayer.Instance.IngredientBags[bag.IngredientQualityType].OwnedCount;
			Play( "show\ntap UI/ChallengesTabletWindow/Reward/Complete/collectButton\nwait 5\nshow" );

			string shown = printed.ToString(), after = shown.Substring( shown.LastIndexOf( "tapped UI/ChallengesTabletWindow/Reward/Complete/collectButton" ) );
			Assert.Contains( "UI/ChallengesTabletWindow/Reward/Complete/", shown.Substring( 0, shown.Length - after.Length ) );
			Assert.Same( challenge, LocalPlayer.Instance.DailyChallengeQuest );
			Assert.True( challenge.IsRewardGiven );
			Assert.Equal( bags + bag.Count, LocalPlayer.Instance.IngredientBags[bag.IngredientQualityType].OwnedCount );
			Assert.Contains( "UI/ChallengesTabletWindow/Reward/Collected/timerGUI/label", after );
			Assert.DoesNotContain( "Reward/Complete", after.Substring( after.IndexOf( '\n' ) ) );
			Assert.DoesNotContain( "? ", shown );
		}

		/// <summary>
		/// The guests' quests of the start's seed 10 on the quest board, each a dish of a cuisine: Emma's Italian, Lucas's
		/// Japanese. Each guest's card picked, its objective tapped lists the cuisine's recipes; the first (a pizza, a sushi) is
		/// cooked (a level 1 bag bought), and the board shows the quest met: handed in one after the other, each reward is given
		/// and the guest's next quest takes its place. Then, the board shown, the daily challenge's recipes are cooked and its day
		/// ends before its reward is collected on its screen: the next challenge is drawn.
		/// </summary>
		[Fact]
		public void GuestsQuestsAreCookedFromTheBoardAndHandedInThenTheChallengesRewardIsCollectedAfterTheBoard()
		{
			UnityEngine.Random.InitState( 10 );
			TestGame.BootPastTutorial();
			var logged = new System.Collections.Generic.List<string>();
			UnityEngine.Application.LogCallback onLog = ( text, stack, type ) => { if( type == UnityEngine.LogType.Exception ) logged.Add( text ); };
			UnityEngine.Application.logMessageReceived += onLog;
			try
			{
				var quests = ServiceLocator.Instance.GetService<QuestService>();
				// The guests' quests, as the service's start makes them for a player past the tutorial.
				quests.GenerateQuests();
				var handedIn = quests.CurrentQuests.Take( 2 ).ToList();
				Assert.Equal( new[] { "Emma", "Lucas" }, handedIn.Select( quest => quest.GuestRelated.Name ) );
				const string Board = "tap Game/Kitchen/Tablet\nwait 1\ntap UI/HomeTabletWindow/BlockQuests\nwait 2\n";
				foreach( Quest quest in handedIn )
				{
					var objective = Assert.IsType<QuestCuisineObjective>( Assert.Single( quest.Requirements ) );
					Play( Board + "tap UI/QuestsTabletWindow/questGuis/itemTemplate[" + ( quests.CurrentQuests.IndexOf( quest ) + 1 ) + "]/Active\nwait 1\n" +
						"tap UI/QuestsTabletWindow/selectedQuestView/objectiveGuis/itemTemplate[1]\nwait 2\ntap UI/RecipesSelectionWindow/recipeGuis/itemTemplate[1]\nwait 2" );
					Recipe recipe = Assert.IsAssignableFrom<Pelsara.Jalribex.UI.Tablet.IRecipeWindow>( ServiceLocator.Instance.GetService<IWindowService>().FocussedWindow ).Recipe;
					Assert.Contains( recipe, objective.Cuisine.Recipes );
					BuyABagAndCook( 1, RecipesBTests.NextLine );
					Assert.True( quest.IsCompleted );
				}
				int coins = LocalPlayer.Instance.SoftCurrency.Value, followers = LocalPlayer.Instance.FollowerCountAsInt;
				printed.GetStringBuilder().Clear();
				Play( Board + "show" );
				foreach( Quest quest in handedIn )
					Play( "tap UI/QuestsTabletWindow/questGuis/itemTemplate[" + ( quests.CurrentQuests.IndexOf( quest ) + 1 ) + "]/Active\nwait 1\nshow\n" +
						"tap UI/QuestsTabletWindow/selectedQuestView/completeQuestButton\nwait 5\nshow" );

				string shown = printed.ToString();
				foreach( Quest quest in handedIn )
				{
					Assert.Contains( "UI/QuestsTabletWindow/selectedQuestView/descriptionText: \"" + quest.CompleteQuestDescription + "\"", shown );
					Assert.True( quest.IsRewardGiven );
					Quest next = quests.CurrentQuests.Single( current => current.GuestRelated == quest.GuestRelated );
					Assert.NotSame( quest, next );
					Assert.Contains( "UI/QuestsTabletWindow/selectedQuestView/titleText: \"" + next.Title + "\"", shown );
				}
				Assert.Equal( coins + handedIn.Sum( quest => quest.RewardCurrency ), LocalPlayer.Instance.SoftCurrency.Value );
				Assert.Equal( followers + handedIn.Sum( quest => quest.FollowersReward ), LocalPlayer.Instance.FollowerCountAsInt );

				var challenge = LocalPlayer.Instance.DailyChallengeQuest;
				Play( "tap UI/TabletHeaderWindow/backButton\nwait 1\ntap UI/TabletHeaderWindow/closeButton\nwait 1" );
				CookTheChallengesRecipes( challenge );
				// The challenge's day ends before its reward is collected.
				LocalPlayer.Instance.SetDailyChallengeTimer( new Pelsara.Jalribex.Timers.PersistentTimer( System.TimeSpan.Zero ) );
				Play( "tap UI/ChallengesTabletWindow/Reward/Complete/collectButton\nwait 5\n" +
					"tap UI/TabletHeaderWindow/backButton\nwait 1\ntap UI/HomeTabletWindow/BlockChallenge\nwait 2\nshow" );

				Assert.True( challenge.IsRewardGiven );
				var drawn = LocalPlayer.Instance.DailyChallengeQuest;
				Assert.NotSame( challenge, drawn );
				Assert.False( drawn.IsCompleted );
				shown = printed.ToString();
				string after = shown.Substring( shown.LastIndexOf( "tapped UI/HomeTabletWindow/BlockChallenge" ) );
				foreach( Recipe listed in drawn.Recipes )
					Assert.Contains( "recipeNameText: \"" + listed.DisplayName + "\"", after );
				Assert.True( logged.Count == 0, string.Join( "\n", logged ) );
				Assert.DoesNotContain( "? ", printed.ToString() );
			}
			finally
			{
				UnityEngine.Application.logMessageReceived -= onLog;
			}
		}

		/// <summary>
		/// Four parties from the start (the first cooked for, three served from the storage: pizzas of level 1 bags and one of a
		/// gems' bag) bring level 2, whose level-up unlocks the Cakes and Pies; its apple pie's
		/// details ask for the rolling pin, bought there.
		/// </summary>
		[Fact]
		public void AtLevel2TheNewCuisinesApplePieAsksForTheRollingPinWhichIsBought()
		{
			TestGame.BootPastTutorial();
			PartyJobTests.ThrowAParty( device, printed );
			Play( "tap UI/TabletHeaderWindow/closeButton\nwait 1" );
			CookAPizza( 1 );
			CookAPizza( 3, 2 );
			Play( ServeAStoredDish + LevelUp + OpenTheRewardAndClose );
			Play( ServeAStoredDish + OpenTheRewardAndClose );
			CookAPizza( 1 );
			Play( ServeAStoredDish + LevelUp + OpenTheRewardAndClose );
			Assert.Equal( 2, LocalPlayer.Instance.Level.Value );
			int coins = LocalPlayer.Instance.SoftCurrency.Value;
			var pin = Recipe.ApplePie.DependsOnUtensil;
			Assert.False( pin.IsOwned );
			Assert.DoesNotContain( "? ", printed.ToString() );
			printed.GetStringBuilder().Clear();

			Play( "tap Game/Kitchen/Tablet\nwait 1\ntap UI/HomeTabletWindow/BlockRecipe\nwait 2\nshow\n" +
				"tap UI/CuisinesSelectionWindow/cuisineGuis/itemTemplate[2]\nwait 2\ntap UI/RecipesSelectionWindow/recipeGuis/itemTemplate[1]\nwait 2\nshow\n" +
				"tap UI/RecipeDetailsWindow/buyableUtensilGui/priceButton\nwait 1\ntap UI/BuyPopupWindow/buyButton\nwait 3\nshow" );

			string shown = printed.ToString();
			Assert.Contains( "UI/CuisinesSelectionWindow/cuisineGuis/itemTemplate[2]/Available/cuisineName: \"NOLOC:CuisineCakesAndPies\"", shown );
			Assert.Contains( "UI/TabletHeaderRecipeWindow/titleText: \"NOLOC:RecipeApplePie\"", shown );
			Assert.Contains( "UI/RecipeDetailsWindow/buyableUtensilGui/priceButton/priceText: \"" + pin.ShopItem.SingleItemPackage.Price.DisplayPrice + "\"", shown );
			Assert.True( pin.IsOwned );
			Assert.Equal( coins - 300, LocalPlayer.Instance.SoftCurrency.Value );
			// The details show the recipe again, the utensil's offer gone.
			Assert.DoesNotContain( "buyableUtensilGui", shown.Substring( shown.LastIndexOf( "tapped UI/BuyPopupWindow/buyButton" ) ) );
			Assert.DoesNotContain( "? ", shown );
		}
	}
}
