/*
 * Base for components that show a 0 to 1 doneness: setting DonenessValue stores it and calls
 * SetDoneness, and spawning or a step reset puts it back to 0. Subclasses only implement how the
 * value is shown.
 */
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public abstract class DonenessHandlerBase : MonoBehaviour, IDonenessHandler, IOnStepReset, IOnSpawn
    {
        [SerializeField, Range(0, 1)]
        private float donenessValue;

        public float DonenessValue
        {
            get
            {
                return donenessValue;
            }
            set
            {
                donenessValue = value;
                SetDoneness(value);
            }
        }

        public void OnSpawn()
        {
            DonenessValue = 0f;
        }

        public void OnStepReset(ProductCompositionController controller)
        {
            DonenessValue = 0f;
        }

        protected abstract void SetDoneness(float value);

        /// <summary>
        /// Applies the inspector value only for objects in a scene, so prefab assets are not
        /// changed while editing.
        /// </summary>
        private void OnValidate()
        {
            if (!this.gameObject.scene.IsValid())
                return;

            SetDoneness(donenessValue);
        }
    }
}
