/*
 * Writes a float to one named property of this renderer's material, either at once or as a DOTween
 * animation. The Renderer is looked up once and cached. Subclasses use propertyName and Renderer
 * directly.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    using UnityEngine;
    using DG.Tweening;

    using Sara.General;

    [RequireComponent(typeof(Renderer))]
    public class MaterialFloatProperty : MonoBehaviour, IMaterialFloatSettable
    {
        private Renderer renderer;

        [SerializeField, MaterialProperty(MaterialPropertyType.Range)]
        protected string propertyName = "_Blend";

        protected Renderer Renderer
        {
            get
            {
                if (renderer == null)
                {
                    renderer = GetComponent<Renderer>();
                }

                return renderer;
            }
        }

        /// <summary>
        /// The value is written as given, with no clamping, to this renderer's own material
        /// instance.
        /// </summary>
        public void SetFloat(float value)
        {
            Renderer.material.SetFloat(propertyName, value);
        }

        public void SetFloatAnimated(float value, float duration, DG.Tweening.Ease ease = Ease.InOutCubic)
        {
            // Killing the tweens on the material first stops an earlier animation from fighting
            // the new one. It also stops every other DOTween animation that targets this material.
            Renderer.material.DOKill();
            Renderer.material.DOFloat(value, propertyName, duration).SetEase(ease);
            
        }
    }
}
