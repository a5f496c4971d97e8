/*
 * Turns a 0–1 value into a colour between two inspector colours and writes it to one colour
 * property on this renderer's material. The Renderer is fetched once, on first use.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    using UnityEngine;

    using Sara.General;

    [RequireComponent(typeof(Renderer))]
    public class MaterialColorFloatProperty : MonoBehaviour, IMaterialFloatSettable
    {
        Renderer renderer;

        [SerializeField]
        private Color startColor;

        [SerializeField]
        private Color endColor;

        [SerializeField, MaterialProperty(MaterialPropertyType.Color)]
        protected string propertyName = "_Color";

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

        public void SetFloat(float value)
        {
            // Color.Lerp clamps the value. For example, 0.25 gives a colour a quarter of the way
            // from startColor to endColor.
            var color = Color.Lerp(startColor, endColor, value);

            // Renderer.material writes to this renderer's own material instance, not the shared
            // asset.
            Renderer.material.SetColor(propertyName, color);
        }
    }
}
