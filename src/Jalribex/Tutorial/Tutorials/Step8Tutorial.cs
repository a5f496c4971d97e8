/*
 * Runs the eighth tutorial step, which starts when the step 7 tutorial completes. PlayEnumerator
 * turns off the phone GUI's notifications and auto slide-open and hides the phone. It moves the
 * camera to the cabinet, plays the first dialog, and then points at the tablet until the player
 * opens the home window. Next it opens the blog creation window, with back and close controls
 * locked until that window hides. It then restores the phone settings and plays the second dialog.
 * PrepareTestEnumerator builds a game state for testing this step: a dinner party whose recipe has
 * a baking step that is about to finish.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Environment;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
	public class Step8Tutorial : Tutorial
	{
		public override TutorialID ID
		{
			get { return TutorialID.Step8; }
		}

		/// <summary>
		/// FormerlySerializedAs lets Unity load a reference that was saved under the field name
		/// step6Tutorial.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("step6Tutorial")]
		private Step7Tutorial step7Tutorial;

		[SerializeField]
		private SaraDialog saraDialog1;

		[SerializeField]
		private SaraDialog saraDialog2;

		[SerializeField]
		private Button closeButton;

		/// <summary>
		/// The window service is looked up through the service locator; Reference is read each time
		/// it is used.
		/// </summary>
		private readonly ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();

		protected override void RegisterHooks()
		{
			// Chains the steps: this tutorial's Play runs when the step 7 tutorial raises
			// OnComplete.
			step7Tutorial.OnComplete += Play;
		}

		protected override IEnumerator PlayEnumerator()
		{
			// The phone is quieted and hidden, and navigation is closed, before the camera moves,
			// so the cabinet view and dialog play without these overlays.
			SingletonBehaviour<PhoneGUI>.Instance.ShowFloatingNotifications(false);
			SingletonBehaviour<PhoneGUI>.Instance.SetAutoSlideOpen(false);
			SingletonBehaviour<PhoneGUI>.Instance.Hide(false);
			NavigationWindow.Instance.Close(false);
			// The dialog waits until the camera tween has finished.
			yield return NavigationWindow.Instance.MoveToManualCameraPosition(CameraID.SectionOverviewIDs.Cabinet.CameraPosition).WaitForCompletionEnumerator();

			yield return saraDialog1.PlayDialogEnumerator(OnShowText);

			// The table environment button accepts clicks from here on; nothing in this method
			// turns that off again.
			TableEnvironmentButton tableButton = EnvironmentButtonID.Table.Button as TableEnvironmentButton;
			tableButton.SetAllowClickInTutorial(true);
			SingletonBehaviour<HighlightSystem>.Instance.Highlight(EquipmentID.Tablet.Transform);
			SingletonBehaviour<HighlightSystem>.Instance.PointAt(EquipmentID.Tablet.Transform, PointDirection.Down, PointRectAnchor.Outside, 20);

			// Tablet clicks are allowed only while waiting for the home window to show, and are
			// turned off again right after.
			SingletonBehaviour<TabletEnvironmentButton>.Instance.SetAllowClickInTutorial(true);
			yield return WindowID.Main.Home.GetWindow().WaitForShow();
			SingletonBehaviour<TabletEnvironmentButton>.Instance.SetAllowClickInTutorial(false);

			// The highlight and pointer over the tablet are removed once the home window is up.
			SingletonBehaviour<HighlightSystem>.Instance.Hide();
			SingletonBehaviour<HighlightSystem>.Instance.HidePointerImages();

			windowService.Reference.Open(WindowID.Main.Navigation, false);
			// The header is fetched only after the blog creation window has fully shown.
			yield return WindowID.Main.BlogCreation.GetWindow().Open().WaitForShown();
			TabletHeaderWindow header = windowService.Reference.GetWindow<TabletHeaderWindow>();
			// The back button and the header close buttons stay off until the blog creation window
			// hides, so the player cannot leave it through these controls.
			windowService.Reference.SetAllowBackButton(false);
			header.SetCloseButtons(false);

			// The tutorial event is tracked when the blog creation window is on screen, before
			// waiting for it to close.
			tutorialEventTracker.Track();
			yield return WindowID.Main.BlogCreation.GetWindow().WaitForHidden();

			// The back and close controls are restored in reverse order of how they were locked,
			// and then the phone is set back to auto slide-open and floating notifications.
			windowService.Reference.SetAllowBackButton(true);
			header.SetCloseButtons(true);
			yield return WindowID.Main.Home.GetWindow().Close(false);
			SingletonBehaviour<PhoneGUI>.Instance.Hide(false);
			SingletonBehaviour<PhoneGUI>.Instance.SetAutoSlideOpen(true);
			SingletonBehaviour<PhoneGUI>.Instance.ShowFloatingNotifications(true);

			yield return saraDialog2.PlayDialogEnumerator(OnShowText);
		}

		protected override IEnumerator PrepareTestEnumerator()
		{
			// The test state starts from a dinner party created by the step 1 tutorial's helper.
			yield return Step1Tutorial.CreateDinnerPartyEnumerator();
			
			// The first running recipe is used, so at least one recipe must be running after the
			// dinner party is created.
			RecipeController recipeController = RecipeService.Instance.RunningRecipes[0];
			// SkipStep is repeated until at least one available step uses the baking minigame. The
			// First call below relies on that step being there.
			while (recipeController.AvailableRecipeSteps.All(rs => rs.MinigameID != MinigameID.Baking))
			{
				recipeController.SkipStep();
			}
			RecipeStep recipeStep = recipeController.AvailableRecipeSteps.First(rs => rs.MinigameID == MinigameID.Baking);
			// The baking step's progress timer is started in the running state with 0.1 seconds
			// left, so it completes almost at once.
			Timers.PersistentTimer progressTimer = recipeStep.StartProgressTimer(Timers.InitialTimerState.Running);
			progressTimer.SetRemainingTime(0.1f);
            
			// The baking minigame is restored for this recipe step, which puts it into the state
			// the tutorial expects.
			yield return MinigameID.Baking.MinigameController.RestoreRecipeStepEnumerator(recipeController, recipeStep);
		}

	}
}
