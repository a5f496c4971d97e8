/*
 * Holds the player's stored dishes. Once its dependencies are ready, it subscribes to recipe
 * completion and turns each completed recipe into a StoredDish, except for recipes cooked in a
 * running dinner party. After each addition, CheckStorage opens the inventory-full popup when the
 * dishes outnumber the owned slots. Dishes leave the list by being consumed or sold, and selling
 * grants soft currency. SaveTo and LoadFrom copy the list to and from DishInventoryServiceData,
 * and loading caps how many dishes come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.Environment;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Inventory;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DishInventory
{
	[TweakableClass("General")]
	[DependsOn(typeof(GameStateService))]
	[DependsOn(typeof(LocalPlayer))]
	public class DishInventoryService : MonoBehaviour
	{
		[TweakableField(TweakFlag.ReadOnly)]
		private List<StoredDish> storedDishes = new List<StoredDish>();

		private ServiceReference<DinnerPartyService> dinnerPartyService;
		private ServiceReference<ProgressionService> progressionService;
		private ServiceReference<PopupWindowService> popupWindowService;
		private ServiceReference<SpilService> spilService;
		private EnvironmentButton environmentButton;

		/// <summary>
		/// The larger of owned slots and the level's allowance. For example, 4 owned and 6 from the
		/// level gives 6.
		/// </summary>
		public int MaxDishCount => Mathf.Max(UnlockedDishCount, progressionService.Reference.CurrentLevelRecord.InventoryDishCount);
		public int UnlockedDishCount => LocalPlayer.Instance.Locks.InventoryDishSlotOwnedCount;

		// Getters

		public List<StoredDish> GetStoredDishes()
		{
			return storedDishes;
		}

		// Actions

		public void ConsumeDishes(List<StoredDish> dishes)
		{
			foreach (StoredDish dish in dishes)
			{
				// StoredDish does not override Equals, so matching is by reference. Dishes not
				// held are skipped.
				if (storedDishes.Contains(dish))
				{
					storedDishes.Remove(dish);
				}
			}
		}

		public bool SellDish(StoredDish dish, Transform transmitter)
		{
			// A null or unknown dish returns false and grants nothing. The dish is removed before
			// the currency is added.
			if (dish != null && storedDishes.Contains(dish))
			{
				storedDishes.Remove(dish);
				spilService.Reference.Inventory.AddCurrency(CurrencyType.Soft, dish.SellPrice, "Sold Dish", TrackLocation.DishInventoryScreen, transmitter);

				return true;
			}
			return false;
		}

		public void CheckStorage()
		{
			// Compares against owned slots, not MaxDishCount. For example, 5 owned slots and 6
			// dishes shows the popup for the newest dish.
			if (UnlockedDishCount < storedDishes.Count)
			{
				SingletonBehaviour<InventoryFullPopupWindow>.Instance.Show(storedDishes.Last());
			}
		}

		// Runtime

		private void Start()
		{
			// Initialize runs only after the services named in DependsOn are ready.
			this.WaitForDependencies(Initialize);
		}

		// Tweaks

		[TweakAction]
		private void AddRandomDish()
		{
			// Debug entry with a random recipe and a total between 2000 and 4999 out of a 5000
			// maximum. It goes through OnRecipeCompleted, so the dish is stored and checked like a
			// real one.
			RecipeControllerData recipeControllerData = new RecipeControllerData()
			{
				recipe = Recipe.Values.Random(),
				score = new RecipeScore(
				UnityEngine.Random.Range(2000, 5000), 0, 0, 0, 5000,
				LocalPlayer.Instance.Seasonings.GetPlayerIdsSeasoningMe()
				)
			};
			RecipeController recipeController = new RecipeController();
			recipeController.LoadData(recipeControllerData);
			OnRecipeCompleted(recipeController);
		}

		[TweakAction]
		private void OpenInventoryWindow()
		{
			WindowID.Main.Inventory.GetWindow().Open();
		}

		[TweakAction]
		private void SellInventory()
		{
			// Walks backwards so RemoveAt does not shift entries still to be visited. The price is
			// read before removal.
			for (int i = storedDishes.Count - 1; i >= 0; i--)
			{
				int sellPrice = storedDishes[i].SellPrice;
				storedDishes.RemoveAt(i);
				spilService.Reference.Inventory.AddCurrency(CurrencyType.Soft, sellPrice, "Sold Dish", TrackLocation.DishInventoryScreen);
			}
		}

		// Setup

		private void Initialize()
		{
			environmentButton = EnvironmentButtonID.Inventory.Button;
			environmentButton.OnClickedEvent += OnInventoryOpen;
			Events.Recipes.OnCompleted += OnRecipeCompleted;
		}

		private void OnInventoryOpen()
		{
			// The inventory opens only after that tutorial step has played.
			if (TutorialID.Step8.Tutorial.HasPlayed)
			{
				OpenInventoryWindow();
			}
		}

		// Callbacks

		private void OnRecipeCompleted(RecipeController recipeController)
		{
			// Dishes cooked within the running dinner party session belong to that session and are
			// not stored.
			if (dinnerPartyService.Reference.RunningDinnerPartySession != null && dinnerPartyService.Reference.RunningDinnerPartySession.RecipeControllers.Contains(recipeController))
			{
				return;
			}
			StoredDish storedDish = new StoredDish(recipeController);
			storedDishes.Add(storedDish);
			CheckStorage();
		}

		public void SaveTo(ref DishInventoryServiceData data)
		{
			if (data == null)
			{
				data = new DishInventoryServiceData();
			}

			if (data.storedDishes == null)
			{
				data.storedDishes = new List<StoredDishData>();
			}
			// The loop writes into data.storedDishes by index, so the list is resized to the dish
			// count first.
			data.storedDishes.Resize(storedDishes.Count);
			for (int i = 0; i < storedDishes.Count; i++)
			{
				storedDishes[i].SaveTo(data.storedDishes[i]);
			}
		}

		public void LoadFrom(DishInventoryServiceData data)
		{
			// Missing data leaves the current list as it is.
			if (data == null || data.storedDishes == null)
			{
				return;
			}

			storedDishes.Clear();
			// Loads at most one dish beyond the owned slots, the same single overflow CheckStorage
			// reacts to. For example, 4 owned and 7 saved loads 5; the rest are dropped.
			int count = Mathf.Min(data.storedDishes.Count, UnlockedDishCount + 1);
			for (int i = 0; i < count; i++)
			{
				StoredDish storedDish = new StoredDish();
				storedDish.LoadFrom(data.storedDishes[i]);
				storedDishes.Add(storedDish);
			}
		}
	}
}
