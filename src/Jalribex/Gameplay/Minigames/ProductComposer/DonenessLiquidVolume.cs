/*
 * Drives a liquid or particle fill from a 0–1 doneness value. Each SetDoneness call maps the value
 * between the start and end fill fractions, then sends one Volume to the owning
 * ProductCompositionController. The controller reference is set by OnStepActivated when the step
 * turns this object on. If that has not happened yet, it is looked up among the parents on first
 * use.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    using Framework.Attributes;
    using UnityEngine;

    public class DonenessLiquidVolume : DonenessHandlerBase, IOnStepActivated
    {
        /// <summary>
        /// Used only when isLiquid is false. The inspector hides it for liquids, but it still feeds
        /// the Lerp below in both cases.
        /// </summary>
        [SerializeField, HideIf("isLiquid", true)]
        private float startfillFraction;

        [SerializeField, Tooltip("If not liquid, it's particles")]
        private bool isLiquid = true;

        [SerializeField, HideIf("isLiquid", false)] 
        [Tooltip("The color of the liquid while this is added")]
        private Color liquidColor = Color.white;

        [SerializeField, HideIf("isLiquid", false)] 
        [Tooltip("Same as liquidColor but for a blend color")]
        private Color liquidBlendColor = Color.white;

        [SerializeField] 
        private float endFillFraction = 0.5f;

        [SerializeField] 
        private DG.Tweening.Ease ease = DG.Tweening.Ease.OutCubic;

        private ProductCompositionController controller;

        protected override void SetDoneness(float value)
        {
            // In edit mode there is no running controller to receive volumes, so changes made in
            // the inspector are ignored.
            if (!Application.isPlaying)
            {
                return;
            }

            // Mathf.Lerp clamps value to 0–1. For example, with start 0.2, end 0.5 and value 0.5,
            // the result is 0.35.
            var fraction = Mathf.Lerp(startfillFraction, endFillFraction, value);

            if (controller == null)
            {
                this.controller = GetComponentInParent<ProductCompositionController>();
            }

            // The same fraction is passed twice, and the current frame's delta time is passed with
            // it.
            var volume = new Volume(isLiquid, liquidColor, liquidBlendColor, fraction, fraction, Time.deltaTime, ease, 0f);

            controller.AddVolume(volume);
        }

        public void OnStepActivated(ProductCompositionController controller)
        {
            this.controller = controller;
        }
    }
}
