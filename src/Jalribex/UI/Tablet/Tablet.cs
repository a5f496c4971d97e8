/*
 * Static entry point for the tablet's recipe picking flow and for opening a few other tablet
 * windows. SelectRecipe stores a callback, the action button label and optionally the focused
 * window in static fields. It then walks cuisine selection, recipe selection and recipe details,
 * each step passing the next handler as its callback. OnRecipeConfirmed invokes the stored
 * callback, reopens the saved window if any, and resets the state. Each window is fetched from the
 * window service on first use and cached in a static field.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Blog;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Shop;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.Tablet.FriendsList;
using Pelsara.Jalribex.UI.Tablet.RealRecipe;
using Pelsara.Jalribex.UI.Tablet.RecipeDetail;
using Pelsara.Jalribex.UI.Windows;
using System;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet
{
	public static class Tablet
	{
		static ServiceReference<IWindowService> windowService = default(ServiceReference<IWindowService>);
		static ServiceReference<PopupWindowService> popupService = default(ServiceReference<PopupWindowService>);
		static ServiceReference<RecipeService> recipeService = default(ServiceReference<RecipeService>);

		
		static CuisinesSelectionWindow cuisineSelectionWindow;
		static RecipesSelectionWindow recipeSelectionWindow;
		static RecipeDetailsWindow recipeDetailsWindow;
		static BlogTabletWindow blogTabletWindow;
		static ShopTabletWindow shopTabletWindow;
		static FriendsListTabletWindow friendsListTabletWindow;
		static RealRecipeWindow realRecipeTabletWindow;
		
		/// <summary>
		/// Shared by all flows; a later SelectRecipe or ShowRecipe call overwrites the values of
		/// one still in progress.
		/// </summary>
		static Action<SelectedRecipe> onRecipeSelectedCallback;
		static WindowID previousWindow;
		static string actionButtonLabel;

		/// <summary>
		/// Refuses to start while a recipe is already cooking. An empty label becomes the localized
		/// Cook text; null is not replaced, since only string.Empty is compared. With
		/// restoreWindowAfter, the focused window is recorded so it reopens after confirmation.
		/// </summary>
		public static void SelectRecipe(Action<SelectedRecipe> targetOnRecipeSelectedCallback, string targetActionButtonLabel = "", bool restoreWindowAfter = false)
		{
			if(! CanStartRecipe())
			{
				return;
			}

			if(cuisineSelectionWindow == null)
			{
				cuisineSelectionWindow = windowService.Reference.GetWindow<CuisinesSelectionWindow>();
			}
			previousWindow = null;
			if(restoreWindowAfter)
			{
				previousWindow = windowService.Reference.FocussedWindow.ID;
			}
			if(targetActionButtonLabel == string.Empty)
			{
				targetActionButtonLabel = LocalizationKeys.ButtonCook.Localized;
			}
			actionButtonLabel = targetActionButtonLabel;
			onRecipeSelectedCallback = targetOnRecipeSelectedCallback;
			cuisineSelectionWindow.Show(OnCuisineSelected);
		}

		/// <summary>
		/// Skips cuisine selection and starts at the recipe list for the given cuisine; no window
		/// is restored afterwards.
		/// </summary>
		public static void SelectRecipe(Cuisine targetCuisine, Action<SelectedRecipe> targetOnRecipeSelectedCallback, string targetActionButtonLabel = "")
		{
			if(! CanStartRecipe())
			{
				return;
			}

			if(targetActionButtonLabel == string.Empty)
			{
				targetActionButtonLabel = LocalizationKeys.ButtonCook.Localized;
			}
			actionButtonLabel = targetActionButtonLabel;
			onRecipeSelectedCallback = targetOnRecipeSelectedCallback;
			previousWindow = null;
			OnCuisineSelected(targetCuisine);
		}

		/// <summary>
		/// Jumps straight to the details window for the given recipe.
		/// </summary>
		public static void SelectRecipe(Recipe targetRecipe, Action<SelectedRecipe> targetOnRecipeSelectedCallback, string targetActionButtonLabel = "")
		{
			if(! CanStartRecipe())
			{
				return;
			}

			if(targetActionButtonLabel == string.Empty)
			{
				targetActionButtonLabel = LocalizationKeys.ButtonCook.Localized;
			}

			actionButtonLabel = targetActionButtonLabel;
			onRecipeSelectedCallback = targetOnRecipeSelectedCallback;
			previousWindow = null;
			OnRecipeSelected(targetRecipe);
		}

		/// <summary>
		/// Browse-only entry with no cooking check, an empty label and no callback, so confirming a
		/// recipe only resets state.
		/// </summary>
		public static void ShowRecipe()
		{
			if(cuisineSelectionWindow == null)
			{
				cuisineSelectionWindow = windowService.Reference.GetWindow<CuisinesSelectionWindow>();
			}
			actionButtonLabel = string.Empty;
			onRecipeSelectedCallback = null;
			previousWindow = null;
			cuisineSelectionWindow.Show(OnCuisineSelected);
		}

		/// <summary>
		/// Shows a popup and returns false while the recipe service reports that a new recipe
		/// cannot start.
		/// </summary>
		private static bool CanStartRecipe()
		{
			if (!recipeService.Reference.CanStartNewRecipe)
			{
				popupService.Reference.ShowPopup(LocalizationKeys.ButtonCookAlreadyCooking.Localized, LocalizationKeys.TabletRecipesFinishBeforeStarting.Localized, LocalizationKeys.OptionRestoreOK.Localized, string.Empty, null, null, false, Pelsara.Jalribex.UI.Generic.PopupWindowService.PopUpSize.medium);
				return false;
			}
			return true;
		}

		private static void OnCuisineSelected(Cuisine targetCuisine)
		{
			if(recipeSelectionWindow == null)
			{
				recipeSelectionWindow = windowService.Reference.GetWindow<RecipesSelectionWindow>();
			}
			recipeSelectionWindow.Show(targetCuisine, OnRecipeSelected);
		}

		private static void OnRecipeSelected(Recipe targetRecipe)
		{
			if(recipeDetailsWindow == null)
			{
				recipeDetailsWindow = windowService.Reference.GetWindow<RecipeDetailsWindow>();
			}
			recipeDetailsWindow.Show(targetRecipe, actionButtonLabel, OnRecipeConfirmed);
		}

		private static void OnRecipeConfirmed(SelectedRecipe selectedRecipe)
		{
			if(onRecipeSelectedCallback != null)
			{
				onRecipeSelectedCallback(selectedRecipe);
			}
			// The saved window is reopened after the callback runs, then both fields are reset so
			// the next flow starts empty.
			if(previousWindow != null)
			{
				windowService.Reference.Open(previousWindow, true);
			}

			previousWindow = null;
			onRecipeSelectedCallback = null;
		}

		public static void ShowBlog()
		{
			if (blogTabletWindow == null)
			{
				blogTabletWindow = windowService.Reference.GetWindow<BlogTabletWindow>();
			}
			blogTabletWindow.Open();
		}

		public static void ShowShop()
		{
			// Only the shop entry plays a button sound here.
			AudioController.Play("menu_general_button_select");

			if (shopTabletWindow == null)
			{
				shopTabletWindow = windowService.Reference.GetWindow<ShopTabletWindow>();
			}
			shopTabletWindow.Open();
		}

		public static void ShowFriends()
		{
			if (friendsListTabletWindow == null)
			{
				friendsListTabletWindow = windowService.Reference.GetWindow<FriendsListTabletWindow>();
			}

			friendsListTabletWindow.Open();
		}

		public static void ShowRealRecipe(Recipe targetRecipe)
		{
			if (realRecipeTabletWindow == null)
			{
				realRecipeTabletWindow = windowService.Reference.GetWindow<RealRecipeWindow>();
			}
			realRecipeTabletWindow.Show(targetRecipe);
		}
	}
}
