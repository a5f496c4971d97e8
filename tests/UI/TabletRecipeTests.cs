/*
 * Opens home through TabletGame and taps the recipe tile. The cuisine selection window lists every
 * cuisine's display name in Cuisine.Values order, each marked Unavailable when locked and
 * Available otherwise. Clicking the first unlocked entry opens recipe selection.
 */
using System.Linq;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.UIKit.Items.Cuisines;
using UnityEngine.EventSystems;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class TabletRecipeTests
	{
		[Fact]
		public void HomesRecipeTileListsTheCuisinesLockedOrNotAndAnOpenCuisineLeadsToItsRecipes()
		{
			IWindowService windows = TabletGame.Boot();
			TabletGame.Open( WindowID.Main.Home );

			TabletGame.Play( "tap UI/HomeTabletWindow/BlockRecipe" );

			Assert.Equal( WindowID.Main.CuisineSelection, windows.FocussedWindow.ID );
			CuisineGUI[] entries = WindowID.Main.CuisineSelection.GetWindow<CuisinesSelectionWindow>().GetComponentsInChildren<CuisineGUI>();
			// The comparison is made on sequences, so the count and the order must both match
			// Cuisine.Values.
			Assert.Equal( Cuisine.Values.Select( cuisine => cuisine.DisplayName ), entries.Select( entry => entry.GetComponentInChildren<UnityEngine.UI.Text>().text ) );
			// The expected status is worked out for each entry from its own item, so locked and
			// unlocked cuisines are both covered.
			Assert.Equal( entries.Select( entry => entry.Item.IsLocked ? Status.Unavailable : Status.Available ), entries.Select( entry => entry.CurrentStatus ) );
			// First throws if every cuisine is locked.
			CuisineGUI open = entries.First( entry => !entry.Item.IsLocked );

			PointerInput.Click( open.gameObject, UnityEngine.Vector2.zero );
			// The "frames 1" device line, plus TabletGame.Play's extra second, lets the recipe
			// selection window open and take the focus.
			TabletGame.Play( "frames 1" );

			Assert.Equal( WindowID.Main.RecipeSelection, windows.FocussedWindow.ID );
		}
	}
}
