/*
 * Drives a reward box model's Animator through two bool parameters, Open and Show, and two
 * triggers, Shake and Preview; Awake and Clear both reset the bools to false, so a reused model
 * starts closed and hidden.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
    [RequireComponent(typeof(Animator))]
    public class RewardBoxController : MonoBehaviour
    {
        private const string SHAKE_TRIGGER = "Shake";
        private const string OPEN_BOOL = "Open";
        private const string SHOW_BOOL = "Show";
        private const string PREVIEW_TRIGGER = "Preview";
        
        private Animator animator;
        
        /// <summary>
        /// Caches the Animator before any setter runs; every setter below uses this cached
        /// reference.
        /// </summary>
        private void Awake()
        {
            animator = GetComponent<Animator>();

            SetOpen(false);
            SetShow(false);
        }

        public void SetOpen(bool isEnabled)
        {
            animator.SetBool(OPEN_BOOL, isEnabled);
        }

        public void SetShow(bool isEnabled)
        {
            animator.SetBool(SHOW_BOOL, isEnabled);
        }

        public void SetShake()
        {
            animator.SetTrigger(SHAKE_TRIGGER);
        }

        public void SetPreview()
        {
            animator.SetTrigger(PREVIEW_TRIGGER);
        }
        
        public void Clear()
        {
            SetOpen(false);
            SetShow(false);
        }
    }
}
