/*
 * One daily challenge row: it shows the recipe name, one panel for the Ready, InProgress or
 * Complete state, and the recipe's GUI texture once the window has loaded it. The cook button
 * opens the tablet's recipe selection. On confirmation the row plays a click sound, starts cooking
 * the selected recipe and links the daily challenge objective to that cooking controller. It then
 * moves the camera to the sorting overview and opens the main navigation window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Localizations;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using static Pelsara.Jalribex.Gameplay.Locations.LocationID;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.PlayerData;
using System.Collections.Generic;

namespace Pelsara.Jalribex.UI.ChallengeAndQuests
{
	public class DailyChallengeItemGUI : MonoBehaviour, IOnWindowGetLoadables, IOnWindowLoaded
	{
		[SerializeField]
		private RawImage recipeImage = null;
		[SerializeField]
		private GameObject cookPanel = null;
		[SerializeField]
		private GameObject inProgressPanel = null;
		[SerializeField]
		private GameObject donePanel = null;
		[SerializeField]
		private Button cookButton = null;
		[SerializeField]
		private Text recipeNameText = null;

		private Recipe targetRecipe;

		/// <summary>
		/// Static service references shared by all rows.
		/// </summary>
		private static readonly ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
		private static readonly ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();
		private static readonly ServiceReference<CameraController> cameraController = new ServiceReference<CameraController>();

		public void Initialize(Recipe targetRecipe, ObjectiveState state)
		{
			this.targetRecipe = targetRecipe;
			// Rows come from a pool and are reused, so old listeners are removed first; otherwise
			// one click would run OnCookButton once for each reuse.
			this.cookButton.onClick.RemoveAllListeners();
			this.cookButton.onClick.AddListener(this.OnCookButton);
			this.recipeNameText.text = targetRecipe.DisplayName;

			// Exactly one panel shows for these three states; any other state hides all three.
			this.cookPanel.SetActive(state == ObjectiveState.Ready);
			this.inProgressPanel.SetActive(state == ObjectiveState.InProgress);
			this.donePanel.SetActive(state == ObjectiveState.Complete);
		}

		public void OnGetLoadables(IList<ILoadable> loadables)
		{
			if (this.targetRecipe != null)
			{
				loadables.Add(this.targetRecipe.GUITexture);
			}
		}

		public void OnWindowLoaded()
		{
			if (this.targetRecipe != null)
			{
				this.recipeImage.texture = this.targetRecipe.GUITexture.Texture;
			}
		}

		private void OnCookButton()
		{
			Pelsara.Jalribex.UI.Tablet.Tablet.SelectRecipe(this.targetRecipe, OnRecipeConfirmed, string.Empty);
		}

		private void OnRecipeConfirmed(SelectedRecipe selectedRecipe)
		{
			AudioController.Play("menu_click_start_cooking");

			RecipeController cooking = recipeService.Reference.StartNewRecipe(selectedRecipe);
			LocalPlayer.Instance.DailyChallengeQuest.Objective.SetController(cooking);
			cameraController.Reference.MoveToCameraID(CameraIDs.SectionOverviewIDs.Sorting, null);
			windowService.Reference.Open(WindowID.Main.Navigation, false);
		}
	}
}
