/*
 * Introduces the phone and the first recipe step, and runs when Step1 completes. After the welcome
 * dialog it opens navigation, shows and highlights the phone, then highlights the phone entry for
 * the first Ready step of the running recipe. Scrolling stays locked until the camera starts to
 * move. After that, input is restricted to the button and the camera is moved to the slicing
 * section, where Step3 carries on.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface.Windows;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.Phone.Notification;
using Pelsara.Jalribex.UI.Phone.RecipeSteps;
using Pelsara.Jalribex.UI.Windows;
using Pelsara.Jalribex.Gameplay.Locations;
using System.Collections;
using System.Linq;
using DG.Tweening;
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step2Tutorial : Tutorial
    {
        [SerializeField]
        private Step1Tutorial step1Tutorial = null;
        [SerializeField]
        private SaraDialog welcomeDialog = null;
        [SerializeField]
        private SaraDialog showScoreDialog = null;
        [SerializeField]
        private SaraDialog showPhoneDialog = null;
        
        private static ServiceReference<CameraController> cameraController;
        
        public override TutorialID ID
        {
            get { return TutorialID.Step2; }
        }
        
        protected override void RegisterHooks()
        {
            step1Tutorial.OnComplete += Play;
        }
        
        protected override IEnumerator PlayEnumerator()
        {
            yield return welcomeDialog.PlayDialogEnumerator(OnShowText);
            yield return WindowID.Main.Navigation.GetWindow().Open().WaitForShown();

            //SHOW AND HIGHLIGHT THE PHONE
            PhoneGUI.Instance.Show(false);
            // Waits for the phone to be visible, plus half a second, before highlighting, so the
            // highlight uses the phone's shown position.
            yield return PhoneGUI.Instance.WaitForVisible();
            yield return new WaitForSeconds(0.5f);
            
            HighlightSystem.Instance.Highlight((RectTransform)PhoneGUI.Instance.transform, 0f);
            HighlightSystem.Instance.PointAt((RectTransform)PhoneGUI.Instance.transform, PointDirection.Left, PointRectAnchor.Outside, 10f);
            
            yield return showScoreDialog.PlayDialogEnumerator(OnShowText);

            //SELECT THE OBJECTIVE YOU HAVE TO DO
            var item = PhoneGUI.Instance.PhoneRecipeStepGuis.Items[RecipeService.Instance.RunningRecipes[0].AvailableRecipeSteps.FirstOrDefault((ars) => ars.State == RecipeStepState.Ready)];
            
            HighlightSystem.Instance.Highlight((RectTransform)item.transform, 0f);
            HighlightSystem.Instance.PointAt((RectTransform)item.transform, PointDirection.Left, PointRectAnchor.Outside, 10f);
            
            yield return showPhoneDialog.PlayDialogEnumerator(OnShowText);

            // Input restrictions are lifted so the highlighted step can be tapped, while the
            // scroll locks below keep both lists in place.
            NavigationWindow.Instance.ClearInputRestrictions();

            //LOCK UI
            PhoneGUI.Instance.PhoneRecipeStepGuis.LockScroll(true);
            PhoneActionCenter.Instance.LockScroll(true);

            // Nothing in this step starts a camera move before this loop, so it waits, once per
            // frame, for a move started elsewhere.
            while (!cameraController.Reference.IsMoving)
            {
                yield return null;
            }

            NavigationWindow.Instance.RestrictInputToButton();

            //UNLOCK UI
            PhoneGUI.Instance.PhoneRecipeStepGuis.LockScroll(false);
            PhoneActionCenter.Instance.LockScroll(false);
            
            // Waits for the move to the slicing position, then keeps polling until the controller
            // stops moving as well.
            yield return NavigationWindow.Instance.MoveToCameraPosition(LocationID.CameraIDs.SectionOverviewIDs.Slicing.CameraPosition).WaitForCompletionEnumerator();

            while (cameraController.Reference.IsMoving)
            {
                yield return null;
            }

            //NOW DO THE REST OF THE TUTORIAL IN STEP 3
        }
    }
}
