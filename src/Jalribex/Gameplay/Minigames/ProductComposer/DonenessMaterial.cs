/*
 * Keeps a 0–1 doneness value and writes it to a float property on this renderer's material. It
 * does this through the inherited SetFloat. Step resets and spawns both set the value back to
 * zero.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    using UnityEngine;
    using Pooling;

    [RequireComponent(typeof(Renderer))]
    public class DonenessMaterial : MaterialFloatProperty, IOnStepReset, IOnSpawn, IDonenessHandler
    {
        [SerializeField, Range(0f, 1f)]
        private float donenessValue;

        public float DonenessValue
        {
            get
            {
                return donenessValue;
            }

            set
            {
                donenessValue =  value;
                
                // Each assignment writes to the material at once, so the value on the material and
                // the field stay in sync.
                SetFloat(donenessValue);
            }
        }

        void OnValidate()
        {
            // Prefab assets opened outside a scene have an invalid scene, and they are skipped.
            if (!gameObject.scene.IsValid())
            {
                return;
            }

            if (Application.isPlaying)
            {
                SetFloat(donenessValue);       
            }
            else
            {
                // In edit mode the shared material is written so that no per-renderer material
                // instance is created. Every renderer using that material shows the change.
                Renderer.sharedMaterial.SetFloat(propertyName, donenessValue);
            }
            
        }

        public void OnStepReset(ProductCompositionController controller)
        {
            DonenessValue = 0;
        }

        public void OnSpawn()
        {
            DonenessValue = 0;
        }
    }
}
