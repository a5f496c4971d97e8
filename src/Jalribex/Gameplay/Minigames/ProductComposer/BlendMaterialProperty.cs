/*
 * Asks the composition controller to blend a named material property from a start to an end value
 * over a duration, after a delay from step play.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class BlendMaterialProperty : MonoBehaviour, IOnStepPlay
	{
		[SerializeField]
		private string	propertyName = string.Empty;
		[SerializeField]
		private float startValue;
		[SerializeField]
		private float endValue;

		[SerializeField]
		private float duration;
		[SerializeField]
		private float fillDelay;

        private ProductCompositionController controller;

        public void OnStepPlay(ProductCompositionController controller)
        {
            this.controller = controller;
            Routine.WaitForSeconds(fillDelay, Blend);
        }

        private void Blend()
        {
            controller.BlendMaterialProperty(propertyName, startValue, endValue, duration);
        }
    }
}
