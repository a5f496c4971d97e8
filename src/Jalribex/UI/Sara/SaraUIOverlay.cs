/*
 * Shows a character under saraRoot, drawn by a dedicated camera, sliding on and off screen with an
 * optional message textbox. Start hides the root, camera and every textbox, and moves the animator
 * sub-prefab onto the SARA_UIOVERLAY layer. ShowEnumerator places the root at the chosen
 * position's off-screen pose, tweens it to the on-screen pose and plays an animation. Then, for a
 * non-empty message, it shows the textbox named by that position. HideEnumerator and HideInstant
 * reverse this using the position and textbox remembered from the last show, so a show must come
 * first. Show and Hide wrap the enumerators in Routine.Start.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Characters;
using Pelsara.Jalribex.General;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.UI.Sara
{
    public class SaraUIOverlay : SingletonBehaviour<SaraUIOverlay>
    {
        [SerializeField] private UnityEngine.Camera      camera;
        [SerializeField] private Transform               saraRoot;
        /// <summary>
        /// EnumAsIndex ties element order to the enum. Code reads this as
        /// saraUIPositions[(int)positionType], so the order must match SaraUIPositionType.
        /// </summary>
        [SerializeField, EnumAsIndex(typeof(SaraUIPositionType))]  private SaraUIPosition[] saraUIPositions;
        /// <summary>
        /// Indexed by (int)SaraUITextboxPosition. HideTextBoxes walks every entry.
        /// </summary>
        [SerializeField, EnumAsIndex(typeof(SaraUITextboxPosition))] private SaraUITextbox[] saraUITextboxes;
        [SerializeField] private SaraAnimatorSubPrefab   saraAnimatorSubPrefab;

        /// <summary>
        /// Set by each ShowEnumerator. HideEnumerator and HideInstant read it without a null check.
        /// </summary>
        private SaraUIPosition           uiPosition;
        /// <summary>
        /// Updated only when a non-empty message is shown. An empty-message show keeps the earlier
        /// value, which HideEnumerator then hides.
        /// </summary>
        private SaraUITextboxPosition    textboxPosition;
        
        void Start()
        {
            saraRoot.gameObject.SetActive(false);
            camera.gameObject.SetActive(false);

            saraAnimatorSubPrefab.Instance.gameObject.SetLayerRecursive(Layers.SARA_UIOVERLAY);

            HideTextBoxes();
        }
        
        public IEnumerator ShowEnumerator(SaraUIPositionType positionType, SaraAnimationType animationType, string message, bool doIntroAnimation = true)
        {
            HideTextBoxes();
            saraRoot.gameObject.SetActive(true);
            camera.gameObject.SetActive(true);

            // With the intro the slide takes 0.5 seconds. Without it the duration is 0, so the
            // move tweens finish without a visible slide.
            float animationDelay = 0.5f;

            // Without the intro the animation starts before moving. With the intro it starts after
            // the root arrives.
            if (!doIntroAnimation)
            {
                animationDelay = 0.0f;
                saraAnimatorSubPrefab.Instance.ShowAnimation(animationType);
            }

            uiPosition = saraUIPositions[(int)positionType];

            saraRoot.position = uiPosition.SaraOutsideScreenPosition.position;
            saraRoot.rotation = uiPosition.SaraOutsideScreenPosition.rotation;
            // The rotation tween is not awaited. It shares the move's duration, so both end
            // together.
            saraRoot.DORotate(uiPosition.SaraInsideScreenPosition.eulerAngles, animationDelay);
            yield return saraRoot.DOMove(uiPosition.SaraInsideScreenPosition, animationDelay).SetEase(Ease.InOutExpo).WaitForCompletionEnumerator();

            if (doIntroAnimation)
            {
                saraAnimatorSubPrefab.Instance.ShowAnimation(animationType);
            }

            yield return ShowTextBoxEnumerator(message);
        }
        
        public IEnumerator HideEnumerator()
        {
            // The textbox hides first. The root slides off only after that.
            yield return saraUITextboxes[(int)textboxPosition].HideEnumerator();
            saraRoot.DORotate(uiPosition.SaraOutsideScreenPosition.eulerAngles, 0.5f);
            yield return saraRoot.DOMove(uiPosition.SaraOutsideScreenPosition, 0.5f).SetEase(Ease.InOutExpo).WaitForCompletionEnumerator();
            saraRoot.gameObject.SetActive(false);
            camera.gameObject.SetActive(false);
        }

        private void HideTextBoxes()
        {
            for (int i = 0; i < saraUITextboxes.Length; i++)
            {
                saraUITextboxes[i].Hide();
            }
        }

        /// <summary>
        /// A null or empty message shows no textbox and leaves textboxPosition unchanged. Center is
        /// the fallback when no position is set.
        /// </summary>
        private IEnumerator ShowTextBoxEnumerator(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                yield break;
            }

            textboxPosition = SaraUITextboxPosition.Center;

            if (uiPosition != null)
            {
                textboxPosition = uiPosition.TextboxPosition;
            }

            yield return saraUITextboxes[(int)textboxPosition].ShowEnumerator(message);
        }
        
        /// <summary>
        /// Passes an empty message, so no textbox appears.
        /// </summary>
        public Routine Show(SaraUIPositionType positionType, SaraAnimationType animationType)
        {
            return Show(positionType, animationType, string.Empty);
        }

        public Routine Show(SaraUIPositionType positionType, SaraAnimationType animationType, string message)
        {
            // doIntroAnimation keeps its default of true on this path.
            return Routine.Start(ShowEnumerator(positionType, animationType, message));
        }

        public Routine Hide()
        {
            return Routine.Start(HideEnumerator());
        }

        /// <summary>
        /// Hides without tweens. The root is left at the last position's on-screen pose and then
        /// deactivated.
        /// </summary>
        public void HideInstant()
        {
            HideTextBoxes();

            saraRoot.position = uiPosition.SaraInsideScreenPosition.position;
            saraRoot.rotation = uiPosition.SaraInsideScreenPosition.rotation;

            saraRoot.gameObject.SetActive(false);
            camera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Holds one screen placement: the off-screen pose the root starts and ends at, the on-screen
    /// pose it slides to, and which textbox its messages use.
    /// </summary>
    public class SaraUIPosition : MonoBehaviour
    {
        [SerializeField] private Animator animator;
        
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name when loading.
        /// </summary>
        [FormerlySerializedAs("saraStartPosition")]
        [SerializeField] private Transform saraOutsideScreenPosition;
        [FormerlySerializedAs("saraEndPosition")]
        [SerializeField] private Transform saraInsideScreenPosition;
        [SerializeField] private SaraUITextboxPosition textboxPosition;

        public Animator Animator
        {
            get { return animator; }
        }

        public Transform SaraOutsideScreenPosition
        {
            get { return saraOutsideScreenPosition; }
        }
        
        public Transform SaraInsideScreenPosition
        {
            get { return saraInsideScreenPosition; }
        }

        public SaraUITextboxPosition TextboxPosition
        {
            get { return textboxPosition; }
        }
    }
}
