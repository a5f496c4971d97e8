/*
 * Drives the main navigation screen. Dragging spins the camera around the scene, and running
 * recipes drive a set of status icons and highlighted environment buttons. Each drag stores a
 * horizontal speed. In Free mode, Update turns that speed into a wrapped angle, damps it, and
 * blends between the two section camera positions that bracket the angle, placing a shared
 * NavigationCamera every frame. Recipe events and window focus rebuild the UI: Clear despawns
 * pooled icons and empties the highlight map, then Populate refills it and spawns one icon per
 * environment button. Scripted moves switch the camera to Manual mode until FreeCamera is called,
 * and input can be limited to chosen buttons until ClearInputRestrictions runs.
 */
namespace Pelsara.Jalribex.UI.Windows
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	using DG.Tweening;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	using Framework.Enums;
	using Framework.UserInterface;
	using Framework.Routines;
	using Pelsara.Localizations;
	using PlayerData;
	using Pooling;
	using Camera;
	using Pelsara.Jalribex.Loading;
	using StateMachine;
	using StateMachine.Game;

	using Framework.Core.ServiceLocator;
	using Gameplay.Locations.Camera.SectionOverview;

	using Gameplay.Locations.Buttons;
	using Gameplay.Locations.Camera;
	using Gameplay.DishInventory;
	using Gameplay.DinnerParty;
	using Gameplay.Minigames;
	using Gameplay.Products;
	using Gameplay.Products.Recipes;

	using UI.Environment;
	using UI.Floaters;
	using UI.Generic;
	using UI.Loading;
	using UI.Navigation;
	using UI.Touch;

	using Tutorial;
	using General;

	public class NavigationWindow : Window, IOnWindowInitialized
	{
		/// <summary>
		/// Free lets Update drive the camera from drag input; Manual makes Update return at once,
		/// so a tween run by the camera controller is not overwritten every frame.
		/// </summary>
		private enum CameraMode
		{
			Free,
			Manual
		}

		/// <summary>
		/// RestrictToOneButton is set by RestrictInputToButton, even when several handlers are
		/// passed; ClearInputRestrictions does nothing while the mode is Normal.
		/// </summary>
		private enum InputMode
		{
			Normal,
			RestrictToOneButton
		}

		[SerializeField]
		private ProductStatusIconGUI productStatusIconTemplate = null;

		[SerializeField]
		private GroupedProductIconGUI groupedProductIconTemplate = null;

		[SerializeField]
		private DragController inputController = null;

		[SerializeField]
		private GameObject inputBlocker = null;

		[SerializeField]
		private CanvasGroup canvasGroup = null;

		private ServiceReference<RecipeService> recipeService;
		private ServiceReference<DishInventoryService> dishInventoryService;
		private ServiceReference<CameraController> cameraController;
		private ServiceReference<FloaterService> floaterService;
		private ServiceReference<DinnerPartyService> dinnerPartyService;
		private ServiceReference<MinigameService> minigameService;
		private ServiceReference<PopupWindowService> popupWindowService;

		/// <summary>
		/// Section camera positions sorted by ascending Y rotation angle; GetCameraPositionData
		/// relies on this order to find the pair that brackets the current angle.
		/// </summary>
		private List<CameraPositionComponentBase> cameraPositionComponents = new List<CameraPositionComponentBase>();

		/// <summary>
		/// Current yaw in degrees, kept in the range [0, 360) by Mathf.Repeat in Update.
		/// </summary>
		private float cameraAngle;
		/// <summary>
		/// Blend factor from leftCameraPosition (0) to rightCameraPosition (1), recomputed each
		/// free-mode frame.
		/// </summary>
		private float cameraLerpPercentage;

		private CameraPositionComponentBase leftCameraPosition;
		private CameraPositionComponentBase rightCameraPosition;

		private List<ProductStatusIconGUI> statusIcons = new List<ProductStatusIconGUI>();
		private List<GroupedProductIconGUI> groupedIcons = new List<GroupedProductIconGUI>();
		/// <summary>
		/// Maps each environment button that has a shown recipe step to whether it is highlighted;
		/// ShowEnvironmentButtons hides every minigame button missing from this map.
		/// </summary>
		private Dictionary<MinigameEnvironmentButton, bool> enabledEnvironmentButtonsToHighlight = new Dictionary<MinigameEnvironmentButton, bool>();
		private NavigationCamera navigationCamera;
		private CameraMode cameraMode = CameraMode.Free;
		private InputMode inputMode = InputMode.Normal;

		/// <summary>
		/// One-shot override for AlignNavigationCamera; it is reset to null as soon as it is used.
		/// </summary>
		private CameraID returnCameraID;

		/// <summary>
		/// Latest horizontal drag delta, used by Update as degrees per second and damped every
		/// frame.
		/// </summary>
		private float cameraRotationSpeed;
		private const float ROTATION_DAMPING = 0.85f;

		#region Unity lifecycle

		public void OnWindowInitialized(Window window)
		{
			Events.Recipes.OnStepCompleted += OnRecipeStepCompleted;
			Events.Recipes.OnStartNew += OnNewRecipeStarted;
			Events.Recipes.OnCompleted += OnRecipeCompleted;
			Events.Recipes.Focussed.OnChanged += OnFocussedRecipeChanged;
			this.inputController.OnDragEvent += this.OnDragEvent;

			// Templates stay hidden; only the pooled copies spawned next to them under the same
			// parent are shown.
			this.productStatusIconTemplate.gameObject.SetActive(false);
			this.groupedProductIconTemplate.gameObject.SetActive(false);

			// Find the camera positions we need
			for (int i = 0; i < SectionOverviewID.Values.Count; i++)
			{
				this.cameraPositionComponents.Add(SectionOverviewID.Values[i].CameraPosition);
			}
			// Must run before any GetCameraPositionData call, because the bracketing search
			// assumes ascending angles.
			this.cameraPositionComponents.Sort(CompareCameraPositions);
			this.cameraAngle = this.cameraController.Reference.InitialCameraID.CameraPosition.GetYRotationAngle();
			this.navigationCamera = new NavigationCamera();
			inputBlocker.SetActive(false);

			Transition<FinishLoadingTransition>.OnEndTransitionEvent += OnGameLoaded;
		}

		/// <summary>
		/// Shows a connection warning only when the last TutorialID value has already played and
		/// the device reports no internet reachability.
		/// </summary>
		void OnGameLoaded()
		{
			if (TutorialID.Values.ElementAt(Enum<TutorialID>.Values.Count - 1).Tutorial.HasPlayed && 
				Application.internetReachability == NetworkReachability.NotReachable)
			{
				this.popupWindowService.Reference.ShowPopup(
					LocalizationKeys.PopUpLightErrorTitle.Localized,
					LocalizationKeys.NoConnectForDailyReward.Localized,
					LocalizationKeys.ButtonContinue.Localized,
					string.Empty);
			}
		}

		/// <summary>
		/// While a minigame is running, focus changes leave the icons alone; the next focus or
		/// recipe event rebuilds them.
		/// </summary>
		private void OnFocussedRecipeChanged(RecipeController arg1, RecipeController arg2)
		{
			if (!this.minigameService.Reference.IsInMinigame)
			{
				this.Refresh();
			}
		}

		/// <summary>
		/// Orders positions by ascending Y angle; equal angles compare as 0, so their relative
		/// order after sorting is not fixed.
		/// </summary>
		private int CompareCameraPositions(CameraPositionComponentBase a, CameraPositionComponentBase b)
		{
			if (a.GetYRotationAngle() < b.GetYRotationAngle())
			{
				return -1;
			}
			else if (a.GetYRotationAngle() == b.GetYRotationAngle())
			{
				return 0;
			}

			return 1;
		}

		/// <summary>
		/// Only the latest x delta is kept; Update integrates it into cameraAngle and lets it
		/// decay.
		/// </summary>
		private void OnDragEvent(PointerEventData data)
		{
			this.cameraRotationSpeed = data.delta.x;
		}

		/// <summary>
		/// Finds the sorted neighbours around angle and the fraction between them. Example with
		/// sorted angles 30, 120 and 250: an angle of 90 gives left 30, right 120 and
		/// (90-30)/(120-30) ≈ 0.67.
		/// </summary>
		private void GetCameraPositionData(float angle)
		{
			int rightIndex = GetIndexSmallerThanAngle(angle);

			// An index of 0 (angle at or below the first position) or -1 (above the last) falls in
			// the gap that wraps past 0/360, so the pair becomes the last and first positions.
			if (rightIndex <= 0)
			{
				this.rightCameraPosition = this.cameraPositionComponents[0];
				this.leftCameraPosition = this.cameraPositionComponents[this.cameraPositionComponents.Count - 1];
				if (rightIndex == 0)
				{
					// The left angle is shifted down by 360 so the pair is continuous: with angle
					// 10, left 250 becomes -110 and right is 30, so the factor is
					// (10+110)/(30+110) ≈ 0.86.
					this.cameraLerpPercentage = (angle - (this.leftCameraPosition.GetYRotationAngle() - 360f)) / (this.rightCameraPosition.GetYRotationAngle() - (this.leftCameraPosition.GetYRotationAngle() - 360f));
				}
				else
				{
					// The angle is also shifted down by 360 here: with angle 300,
					// (300-360+110)/140 ≈ 0.36.
					this.cameraLerpPercentage = (angle - 360f - (this.leftCameraPosition.GetYRotationAngle() - 360f)) / (this.rightCameraPosition.GetYRotationAngle() - (this.leftCameraPosition.GetYRotationAngle() - 360f));
				}
			}
			else
			{
				this.rightCameraPosition = this.cameraPositionComponents[rightIndex];
				this.leftCameraPosition = this.cameraPositionComponents[rightIndex - 1];

				this.cameraLerpPercentage = (angle - this.leftCameraPosition.GetYRotationAngle()) / (this.rightCameraPosition.GetYRotationAngle() - this.leftCameraPosition.GetYRotationAngle());
			}
		}

		/// <summary>
		/// Returns the first index whose angle is greater than or equal to angle, or -1 when angle
		/// exceeds every position.
		/// </summary>
		private int GetIndexSmallerThanAngle(float angle)
		{
			for (int i = 0; i < this.cameraPositionComponents.Count; i++)
			{
				if (angle <= this.cameraPositionComponents[i].GetYRotationAngle())
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The three recipe handlers only rebuild while the window is active in the hierarchy;
		/// Populate clears old icons itself.
		/// </summary>
		private void OnRecipeStepCompleted(RecipeController arg1, RecipeStep arg2)
		{
			if (this.gameObject.activeInHierarchy)
			{
				Populate();
			}
		}

		private void OnNewRecipeStarted(RecipeController recipeController)
		{
			if (this.gameObject.activeInHierarchy)
			{
				Populate();
			}
		}

		void OnRecipeCompleted(RecipeController recipeController)
		{
			if (this.gameObject.activeInHierarchy)
			{
				Populate();
			}
		}

		/// <summary>
		/// Removes the handlers from the static event sources so a destroyed window is no longer
		/// invoked.
		/// </summary>
		private void OnDestroy()
		{
			Events.Recipes.OnStepCompleted -= OnRecipeStepCompleted;
			Events.Recipes.OnStartNew -= OnNewRecipeStarted;
			Events.Recipes.OnCompleted -= OnRecipeCompleted;
			Events.Recipes.Focussed.OnChanged -= OnFocussedRecipeChanged;
			Transition<FinishLoadingTransition>.OnEndTransitionEvent -= OnGameLoaded;
		}

		private void Update()
		{
			if (cameraMode == CameraMode.Manual)
				return;

			// A positive (rightward) drag delta lowers the angle, and the result is wrapped back
			// into [0, 360).
			cameraAngle -= cameraRotationSpeed * Time.deltaTime;
			cameraAngle = Mathf.Repeat(cameraAngle, 360f);

			// Speed decays geometrically per frame: 100 becomes 85, then 72.25, approaching zero.
			cameraRotationSpeed *= ROTATION_DAMPING;

			GetCameraPositionData(this.cameraAngle);

			UpdateNavigationCamera(this.leftCameraPosition, this.rightCameraPosition, this.cameraLerpPercentage);

			// The camera is placed instantly each frame; smoothing comes only from the damped
			// speed.
			cameraController.Reference.SetCameraInstantOnLocation(navigationCamera);
		}
		#endregion

		#region Class implementation
		void Refresh()
		{
			this.Clear();
			this.Populate();
		}

		private void Clear()
		{
			for (int i = 0; i < this.statusIcons.Count; i++)
			{
				SimplePool.Despawn(this.statusIcons[i]);
			}
			this.statusIcons.Clear();

			for (int i = 0; i < this.groupedIcons.Count; i++)
			{
				SimplePool.Despawn(this.groupedIcons[i]);
			}
			this.groupedIcons.Clear();

			this.enabledEnvironmentButtonsToHighlight.Clear();
		}

		/// <summary>
		/// Blends position, rotation and field of view with the same factor, so 0 gives left
		/// exactly and 1 gives right.
		/// </summary>
		public void UpdateNavigationCamera(CameraPositionComponentBase left, CameraPositionComponentBase right, float percentage)
		{
			this.navigationCamera.Position = Vector3.Lerp(left.Position, right.Position, percentage);
			this.navigationCamera.Rotation = Quaternion.Lerp(left.Rotation, right.Rotation, percentage);
			this.navigationCamera.FieldOfView = Mathf.Lerp(left.FieldOfView, right.FieldOfView, percentage);
		}

		/// <summary>
		/// With no focused recipe, the map is empty after Clear, so every minigame button is hidden
		/// and no icons spawn. Otherwise each running recipe's available steps are filtered.
		/// Focused-recipe steps stay when CanStartMinigame returns true or the step is in progress.
		/// Other recipes drop steps that are Ready or WaitingForDependencies.
		/// </summary>
		private void Populate()
		{
			this.Clear();

			if (recipeService.Reference.FocusedRecipeController == null)
			{
				ShowEnvironmentButtons();
				return;
			}

			List<RecipeStep> products = new List<RecipeStep>();
			List<string> appliancesInUse = new List<string>();
			for (int i = 0; i < recipeService.Reference.RunningRecipes.Count; i++)
			{
				var recipeController = recipeService.Reference.RunningRecipes[i];
				IList<RecipeStep> recipeSteps = recipeController.AvailableRecipeSteps;

				for (int j = 0; j < recipeSteps.Count; j++)
				{
					RecipeStep recipeStep = recipeSteps[j];
					// The cast assumes each step's environment button is a
					// MinigameEnvironmentButton; any other type throws InvalidCastException.
					MinigameEnvironmentButton button = (MinigameEnvironmentButton)recipeStep.MinigameID.EnvironmentButtonID.Button;

					bool isFocus = recipeService.Reference.FocusedRecipeController.Equals(recipeController);

					if (isFocus)
					{
						if (!recipeStep.CanStartMinigame(appliancesInUse) && recipeStep.State != RecipeStepState.InProgress)
						{
							continue;
						}
					}
					else if(recipeStep.State == RecipeStepState.Ready || recipeStep.State == RecipeStepState.WaitingForDependencies)
					{
						continue;
					}

					products.Add(recipeStep);
					// A button is highlighted unless its step is in progress with a running timer.
					// When several steps share a button, the last step processed sets the value.
					this.enabledEnvironmentButtonsToHighlight[button] = recipeStep.State != RecipeStepState.InProgress || recipeStep.IsTimerComplete;
				}
			}

			ShowEnvironmentButtons();
			PopulateRecipe(products);
		}

		private void ShowEnvironmentButtons()
		{
			// Non-minigame environment buttons are skipped and left as they are.
			for (int i = 0; i < Enum<EnvironmentButtonID>.Values.Count; i++)
			{
				var button = Enum<EnvironmentButtonID>.Values[i].Button;
				var minigameButton = button as MinigameEnvironmentButton;

				if (minigameButton == null)
					continue;

				if (this.enabledEnvironmentButtonsToHighlight.ContainsKey(minigameButton))
				{
					minigameButton.Show(this.enabledEnvironmentButtonsToHighlight[minigameButton]);
				}
				else
				{
					minigameButton.Hide();
				}
			}
		}

		private void PopulateRecipe(IList<RecipeStep> products)
		{
			// Activates the shared parent of the icon templates, in case it was hidden.
			this.productStatusIconTemplate.transform.parent.gameObject.SetActive(true);

			// Steps are grouped by environment button: a group of one gets a single status icon,
			// and larger groups get one grouped icon holding all their steps.
			var groupings = products.GroupBy(p => p.MinigameID.EnvironmentButtonID).ToList();
			
			foreach (var group in groupings)
			{
				if (group.Count() == 1)
				{
					ProductStatusIconGUI productStatusIcon = SimplePool.Spawn(this.productStatusIconTemplate, this.productStatusIconTemplate.transform.parent);
					productStatusIcon.Initialize(group.First(), false, true, null);
					this.statusIcons.Add(productStatusIcon);
				}
				else
				{
					GroupedProductIconGUI groupedProductIcon = SimplePool.Spawn(this.groupedProductIconTemplate, this.groupedProductIconTemplate.transform.parent);
					groupedProductIcon.Initialize(group.ToArray());
					this.groupedIcons.Add(groupedProductIcon);
				}
			}
		}

		/// <summary>
		/// Returns the index of a section that matches the current camera position exactly.
		/// Otherwise it picks the section with the smallest absolute Mathf.DeltaAngle yaw
		/// difference, which handles wrap-around (350 and 10 are 20 apart).
		/// </summary>
		private int FindCurrentCameraIndex()
		{
			ICameraPosition currentPos = cameraController.Reference.CurrentCameraPosition;
			
			// Check if we're already at one of the sections
			for (int i = 0; i < SectionOverviewID.Values.Count; ++i)
			{
				if (currentPos.EqualsCameraPosition(SectionOverviewID.Values[i].CameraPosition))
					return i;
			}

			float curAngle = cameraController.Reference.GetCameraYAngle(currentPos);
			
			float closestDiff = float.MaxValue;
			int indexForClosestPosition = -1;
			for (int i = 0; i < SectionOverviewID.Values.Count; ++i)
			{
				float angle = cameraController.Reference.GetCameraYAngle(SectionOverviewID.Values[i].CameraPosition);
				float angleDiff = Mathf.Abs(Mathf.DeltaAngle(curAngle, angle));
				if (angleDiff < closestDiff)
				{
					indexForClosestPosition = i;
					closestDiff = angleDiff;
				}
			}
			
			return indexForClosestPosition;
		}

		/// <summary>
		/// Snaps the navigation camera to the return view or the nearest section. It syncs
		/// cameraAngle from the result and zeroes the speed, so free rotation resumes there without
		/// leftover momentum.
		/// </summary>
		public void AlignNavigationCamera()
		{
			CameraPositionComponentBase cameraPosition;

			if (returnCameraID != null)
			{
				cameraPosition = returnCameraID.CameraPosition;
				returnCameraID = null;
			}
			else
			{
				int idx = FindCurrentCameraIndex();
				cameraPosition = SectionOverviewID.Values[idx].CameraPosition;
			}

			navigationCamera.SetPositionRotationFOV(cameraPosition.Position, cameraPosition.Rotation, cameraPosition.FieldOfView);
			cameraAngle = navigationCamera.GetYRotationAngle();
			cameraRotationSpeed = 0f;
		}

		protected override void ShowSelf(Action callback)
		{
			base.ShowSelf(callback);

			// Alignment must happen before the move, so the controller tweens to the aligned
			// navigation camera.
			AlignNavigationCamera();

			cameraController.Reference.MoveToCameraPosition(navigationCamera);
		}

		/// <summary>
		/// If global loadables still need loading, the UI is built inside LoadEnumerator. Otherwise
		/// it is rebuilt at once, and the StartParty window opens when tutorial Step11 has played
		/// and the local player has a result to display.
		/// </summary>
		protected override void FocusSelf()
		{
			base.FocusSelf();

			if (GlobalLoadables.NeedsLoading)
			{
				Routine.Start(LoadEnumerator());
			}
			else
			{
				this.canvasGroup.gameObject.SetActive(true);
				this.canvasGroup.alpha = 1;
				this.Refresh();

				if (SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial(TutorialID.Step11) && LocalPlayer.Instance.HasResultToBeDisplayed)
				{
					WindowID.Main.StartParty.Open();
				}

				this.DispatchOnLoadedEvent();
			}

			AlignNavigationCamera();

			cameraController.Reference.MoveToCameraPosition(navigationCamera);
			dishInventoryService.Reference.CheckStorage();
		}

		/// <summary>
		/// Hides the canvas while loading, then rebuilds the icons at zero alpha and fades them in
		/// over 0.25 seconds.
		/// </summary>
		IEnumerator LoadEnumerator()
		{
			this.canvasGroup.gameObject.SetActive(false);
			yield return LoadingOverlay.Instance.LoadGlobalLoadablesEnumerator();
			this.canvasGroup.gameObject.SetActive(true);
			this.canvasGroup.alpha = 0;
			this.Refresh();
			this.DispatchOnLoadedEvent();
			this.canvasGroup.DOFade(1f, 0.25f);
		}

		/// <summary>
		/// QuitGame runs only as the popup's confirm callback.
		/// </summary>
		protected override void BackButtonPressed()
		{
			popupWindowService.Reference.ShowPopup(
				LocalizationKeys.QuitGamePopupTitle.Localized,
				LocalizationKeys.QuitGamePopupDescription.Localized,
				LocalizationKeys.GamePopupConfirmation.Localized,
				string.Empty,
				QuitGame);
		}

		void QuitGame()
		{
			Application.Quit();
		}

		/// <summary>
		/// Manual mode stays in force after the tween until FreeCamera is called.
		/// </summary>
		public Tween MoveToManualCameraPosition(ICameraPosition cameraPosition, Action callback = null)
		{
			cameraMode = CameraMode.Manual;

			return cameraController.Reference.MoveToCameraPosition(cameraPosition, callback);
		}

		public Tween MoveToManualCameraPosition(ICameraPosition cameraPosition, float duration, Action callback = null)
		{
			cameraMode = CameraMode.Manual;

			return cameraController.Reference.MoveToCameraPosition(cameraPosition, duration, callback);
		}

		/// <summary>
		/// Passes FreeCamera as the completion callback, so free mode resumes, with alignment, once
		/// the tween ends.
		/// </summary>
		public Tween MoveToCameraPosition(ICameraPosition cameraPosition)
		{
			cameraMode = CameraMode.Manual;

			return cameraController.Reference.MoveToCameraPosition(cameraPosition, FreeCamera);
		}

		public void FreeCamera()
		{
			FreeCamera(true);
		}

		/// <summary>
		/// With alignCamera false, free rotation continues from the previous cameraAngle instead of
		/// the current view.
		/// </summary>
		public void FreeCamera(bool alignCamera)
		{
			if (alignCamera)
				AlignNavigationCamera();

			cameraMode = CameraMode.Free;
		}

		public void SetReturnCameraView(CameraID cameraID)
		{
			returnCameraID = cameraID;
		}

		/// <summary>
		/// Blocks raycasts and interaction on every direct child except the drag controller, adding
		/// a CanvasGroup where none exists. The drag controller is then told which click handlers
		/// stay allowed.
		/// </summary>
		public void RestrictInputToButton(params IPointerClickHandler[] clickHandlers)
		{
			for (int i = 0; i < this.transform.childCount; i++)
			{
				Transform child = this.transform.GetChild(i);

				if (child == this.inputController.transform)
					continue;

				var canvasGroup = child.GetComponent<CanvasGroup>();
				if (canvasGroup == null)
					canvasGroup = child.gameObject.AddComponent<CanvasGroup>();

				canvasGroup.blocksRaycasts = false;
				canvasGroup.interactable = false;
			}

			this.inputMode = InputMode.RestrictToOneButton;

			this.inputController.SetInputRestriction(clickHandlers);
		}

		/// <summary>
		/// Collects each ID's button collider as the allowed click handler.
		/// </summary>
		public void RestrictInputToButton(EnvironmentButtonID[] buttonsButtonIds)
		{
			IPointerClickHandler[] buttons = new IPointerClickHandler[buttonsButtonIds.Length];

			for (int i = 0; i < buttonsButtonIds.Length; i++)
			{
				EnvironmentButtonID buttonId = buttonsButtonIds[i];
				buttons[i] = buttonId.Button.ButtonCollider;
			}
			
			RestrictInputToButton(buttons);
		}

		public void RefreshButtonHighlights()
		{
			ShowEnvironmentButtons();
		}

		/// <summary>
		/// Re-enables raycasts and interaction on every direct child that has a CanvasGroup; groups
		/// added while restricting remain attached. It then passes null to the drag controller.
		/// </summary>
		public void ClearInputRestrictions()
		{
			if(this.inputMode == InputMode.Normal)
			{
				return;
			}

			for (int i = 0; i < this.transform.childCount; i++)
			{
				Transform child = this.transform.GetChild(i);

				var canvasGroup = child.GetComponent<CanvasGroup>();
				if (canvasGroup == null)
					continue;

				canvasGroup.blocksRaycasts = true;
				canvasGroup.interactable = true;
			}

			this.inputMode = InputMode.Normal;

			this.inputController.SetInputRestriction(null);
		}

		/// <summary>
		/// Looks the window up through the window registry on every access.
		/// </summary>
		public static NavigationWindow Instance { get { return WindowID.Main.Navigation.GetWindow<NavigationWindow>(); } }
		#endregion
	}
}
