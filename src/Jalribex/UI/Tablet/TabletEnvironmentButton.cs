/*
 * Gates clicks on a tablet button and drives its highlight each frame. A click opens either the
 * dinner party result window or the home window. Both paths share two flags: isEnabled, set
 * through SetButton, and allowClickInTutorial, which lets the button work before the tutorial has
 * been played.
 */
using Pelsara.Framework.Animations;
using Pelsara.Jalribex.Audio;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Jalribex.UI.Tablet
{
    using Camera;
    using Pelsara.Framework.Core.ServiceLocator;
    using General;
    using Gameplay.DinnerParty;
    using Jalribex.Tutorial;
    using Pelsara.Framework.UserInterface;

    public class TabletEnvironmentButton : SingletonBehaviour<TabletEnvironmentButton>, IPointerClickHandler
    {
        [SerializeField]
        private Animator animator;

        [SerializeField]
        [AnimatorParameter(AnimatorControllerParameterType.Bool)]
        private string highlightParameter;

        [SerializeField]
        private AudioItemReference enterAudio;

        private ServiceReference<CameraController> cameraController;
        private ServiceReference<DinnerPartyService> dinnerPartyService;

        private ServiceReference<IWindowService> windowService;

        private bool allowClickInTutorial;

        public bool AllowClickInTutorial => this.allowClickInTutorial;

        /// <summary>
        /// Starts true, so the button responds until SetButton(false) is called.
        /// </summary>
        private bool isEnabled = true;

        public void SetAllowClickInTutorial(bool value)
        {
            this.allowClickInTutorial = value;
        }

        public void SetButton(bool enabled)
        {
            isEnabled = enabled;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // && binds tighter than ||, so a disabled button always ignores clicks, while an
            // enabled one ignores them only if the tutorial is unplayed and tutorial clicks are
            // not allowed.
            if (!TutorialSystem.instance.HasPlayedTutorial() && !allowClickInTutorial || !isEnabled)
            {
                return;
            }

            // Needs both a pending result and the Step9 tutorial already played; if either is
            // missing, Home opens instead.
            if (PlayerData.LocalPlayer.Instance.HasResultToBeDisplayed &&
                TutorialID.Step9.Tutorial.HasPlayed)
            {
                this.enterAudio.Play(0f);
                this.windowService.Reference.Open(WindowID.Main.DinnerPartyResult, false);
            }
            else
            {
                this.windowService.Reference.Open(WindowID.Main.Home, false);
            }
        }

        private void Update()
        {
            var condition = !this.dinnerPartyService.Reference.IsRunningDinnerParty &&
                            !this.cameraController.Reference.IsMoving && isEnabled;

            // The highlight also needs a local player and the same tutorial gate that clicks use.
            condition &= PlayerData.LocalPlayer.Instance != null && (TutorialSystem.instance.HasPlayedTutorial() || this.allowClickInTutorial);
            
            this.animator.SetBool(this.highlightParameter, condition);
        }
    }
}
