using System.IO;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using UnityEngine;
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
			TestGame.BootPastTutorial();
			device = new Host.Device( printed );
		}

		private void Play( string lines )
		{
			foreach( string line in lines.Split( '\n' ) ) device.Execute( line );
		}

		/// <summary>The path of the shown object under parent whose text child name reads text, as a player finds it on screen.</summary>
		private static string Shown( string parent, string name, string text )
		{
			Text label = Host.SceneBuilder.Find( parent ).GetComponentsInChildren<Text>().Last( shown => shown.name == name && shown.text == text );
			return Host.SceneBuilder.Path( label.transform.parent.gameObject );
		}

		/// <summary>From the recipe's details on, JobTests' lines: a level 2 bag bought and picked, Cook, and the recipe cooked from the phone.</summary>
		private void BuyABagAndCook( string lines = "" )
		{
			string details = JobTests.ChooseARecipeAndBuyItsBag;
			JobTests.WithNoOvenTime( () =>
			{
				Play( lines + details.Substring( details.IndexOf( "tap UI/RecipeDetailsWindow" ) ) + "tap UI/RecipeDetailsWindow/cookButton\nframes 60" );
				JobTests.CookTheRunningRecipe( device, printed );
			} );
			Play( "tap UI/RecipeResultsWindow/continueButton\nframes 30" );
		}

		/// <summary>A pizza cooked as JobTests plays it, from the storage's empty slot; its dish stored.</summary>
		private void CookAPizza()
		{
			BuyABagAndCook( JobTests.ChooseARecipeAndBuyItsBag.Substring( 0, JobTests.ChooseARecipeAndBuyItsBag.IndexOf( "tap UI/RecipeDetailsWindow" ) ) );
		}

		/// <summary>The storage's dish tapped shows its price, Sell pays it and empties the slot; the utensils tab lists the utensils.</summary>
		[Fact]
		public void FromTheStorageAStoredDishIsSold()
		{
			var dishes = ServiceLocator.Instance.GetService<DishInventoryService>();
			CookAPizza();
			StoredDish dish = Assert.Single( dishes.GetStoredDishes() );
			int coins = LocalPlayer.Instance.SoftCurrency.Value;

			Play( "tap Game/Kitchen/ButtonInventory\nframes 30\n" +
				"tap UI/InventoryWindow/Dishes/dishesGuis/itemTemplate[1]/Full\nframes 10\nshow\n" +
				"tap UI/InventoryWindow/Dishes/selectedView/sellDishButton\nframes 30\n" +
				"tap UI/InventoryWindow/Utensils/categoryButton\nframes 30\nshow" );

			string shown = printed.ToString();
			Assert.Contains( "UI/InventoryWindow/Dishes/selectedView/price: \"" + dish.SellPrice + "\"", shown );
			Assert.Empty( dishes.GetStoredDishes() );
			Assert.Equal( coins + dish.SellPrice, LocalPlayer.Instance.SoftCurrency.Value );
			Assert.Contains( "UI/InventoryWindow/Utensils/utensilGuis/itemTemplate[4]/Locked/title: \"NOLOC:BuyableUtensilsRollingPin\"", shown );
			Assert.DoesNotContain( "? ", shown );
		}

		/// <summary>
		/// A stored pizza, then the party's invite: its dish slot tapped asks cook or serve from the storage (the inventory's
		/// choice popup); the storage's pizza picked is served, and the party's result follows at once, with no cooking.
		/// </summary>
		[Fact]
		public void AStoredDishIsServedAtAPartyThroughTheDishSlotsChoice()
		{
			var dishes = ServiceLocator.Instance.GetService<DishInventoryService>();
			CookAPizza();
			StoredDish dish = Assert.Single( dishes.GetStoredDishes() );

			Play( "tap Game/Kitchen/Tablet\nwait 1\ntap UI/HomeTabletWindow/BlockDinnerParty\nwait 1\n" +
				"tap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[1]\ntap UI/GuestInviteWindow/guestOptionGuis/itemTemplate[2]\n" +
				"tap UI/GuestInviteWindow/dishSlotGuis/itemTemplate[1]\nwait 1\nshow\n" +
				"tap UI/InventorySelectPopupWindow/selectInventoryButton\nwait 1\nshow\n" +
				"tap UI/InventorySelectPopupWindow/dishGUIs/itemTemplate[1]\ntap UI/InventorySelectPopupWindow/selectButton\nwait 1\n" +
				"tap UI/GuestInviteWindow/cookButton\nwait 2\nshow" );

			string shown = printed.ToString();
			Assert.Contains( "window InventorySelectPopupWindow (Popup), focussed", shown );
			Assert.Contains( "UI/InventorySelectPopupWindow/dishGUIs/itemTemplate[1]/Scored/score: \"" + dish.TotalScore + "\"", shown );
			Assert.Contains( "window DinnerPartyResult (Default), focussed", shown );
			DinnerPartyBlogEntry party = Assert.Single( LocalPlayer.Instance.CombinedBlogEntries.OfType<DinnerPartyBlogEntry>() );
			Assert.Same( dish, Assert.Single( party.DinnerPartySession.Recipes ).DishStored );
			Assert.Empty( dishes.GetStoredDishes() );
			Assert.Empty( ServiceLocator.Instance.GetService<RecipeService>().RunningRecipes );
			Assert.DoesNotContain( "? ", shown );
		}

		/// <summary>
		/// The phone's notification of a new daily challenge opens the challenges screen; its pizza's Cook opens the recipe's
		/// details, and the pizza cooked completes the challenge's pizza.
		/// </summary>
		[Fact]
		public void TheDailyChallengeOpensFromThePhoneAndItsPizzaIsCookedForIt()
		{
			var challenge = LocalPlayer.Instance.DailyChallengeQuest;
			Assert.Contains( Recipe.PizzaMargherita, challenge.Recipes );

			var windows = ServiceLocator.Instance.GetService<IWindowService>();
			// The pizza's details are opened with no oven time too, as JobTests' lines are played.
			JobTests.WithNoOvenTime( () =>
			{
				Play( "tap " + Shown( "UI/Phone", "titleText", "A new daily challenge is waiting!" ) + "/button\nwait 2\nshow" );
				Assert.Equal( WindowID.Main.Challenges, windows.FocussedWindow.ID );
				Play( "tap " + Shown( "UI/ChallengesTabletWindow/DailyChallenge", "recipeNameText", Recipe.PizzaMargherita.DisplayName ) + "/cookButton\nwait 2" );
				Assert.Same( Recipe.PizzaMargherita, Assert.IsAssignableFrom<Pelsara.Jalribex.UI.Tablet.IRecipeWindow>( windows.FocussedWindow ).Recipe );
				BuyABagAndCook();
			} );

			Assert.Matches( "UI/ChallengesTabletWindow/DailyChallenge/template\\[\\d\\]/recipeNameText: \"NOLOC:RecipePizzaMargherita\"", printed.ToString() );
			Assert.Equal( ObjectiveState.Complete, challenge.GetState( Recipe.PizzaMargherita ) );
			Assert.Same( Recipe.PizzaMargherita, Assert.Single( ServiceLocator.Instance.GetService<DishInventoryService>().GetStoredDishes() ).Recipe );
			Assert.DoesNotContain( "? ", printed.ToString() );
		}
	}
}
