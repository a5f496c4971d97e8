/*
 * Shows a container's contents in three ways: the height and width of a liquid mesh, the colours,
 * smoothness and wave on its material, and a collider plane that moves with the fill level.
 * AddVolume sends liquid volumes to the height, colour and plane tweens, and particle volumes to
 * the plane and wave only. liquidFillFraction holds the last target fill, and the next height
 * tween starts from it. maxFillFraction holds the highest end fill since the last reset. Awake
 * calls ResetContents, which empties and hides the liquid before any volume is added.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    using UnityEngine;
    using DG.Tweening;

    public class LiquidContainerController : MonoBehaviour
    {
        [SerializeField]
        private MeshCollider colliderPlane;

        /// <summary>
        /// These names must match the properties of the liquid shader. Otherwise SetColor and
        /// DOFloat write to nothing.
        /// </summary>
        private const string SHADER_PROPERTY_COLOR = "_Color";
        private const string SHADER_PROPERTY_BLEND_COLOR = "_BlendColor";
        private const string SHADER_PROPERTY_WAVE = "_Wave";
        private const string SHADER_PROPERTY_SMOOTHNESS = "_Smoothness";

        /// <summary>
        /// A fill fraction from 0 to 1 maps onto the range from contentMinY to contentMaxY, in
        /// local Y.
        /// </summary>
        [SerializeField]
        private float contentMinY;

        [SerializeField]
        private float contentMaxY = .1f;

        [SerializeField]
        private Renderer liquidContentRenderer;
        
        [SerializeField]
        private Transform liquidContentTransform;

        /// <summary>
        /// This curve is evaluated at the fill fraction, and the result scales X and Z.
        /// </summary>
        [SerializeField]
        [Tooltip("Allows you to scale the content based on height. Useful in a bowl for example.")]
        private AnimationCurve scaleFillCurve;

        /// <summary>
        /// Previewed through OnValidate in edit mode only.
        /// </summary>
        [SerializeField, Range(0f, 1f)]
        private float editorFillValue = 0;
        
        public MeshCollider ColliderPlane
        {
            get { return colliderPlane; }
            set { colliderPlane = value; }
        }

        public Renderer LiquidContentRenderer
        {
            get
            {
                return liquidContentRenderer;
            }
            set
            {
                liquidContentRenderer = value;
                // Reading Renderer.material gives this renderer its own material instance, which
                // later tweens change.
                liquidMaterial = liquidContentRenderer.material;
            }
        }

        public Transform LiquidContentTransform
        {
            get
            {
                return liquidContentTransform;
            }
            set
            {
                liquidContentTransform = value;
            }
        }

        /// <summary>
        /// Raised by each added volume, never lowered by one. SetLiquidAtFraction and ResetContents
        /// overwrite it directly.
        /// </summary>
        private float maxFillFraction;
        public float MaxFillFraction
        {
            get
            {
                return maxFillFraction;
            }
        }

        private Material liquidMaterial;

        /// <summary>
        /// The start value of the next height tween. It is updated to the target at once, not while
        /// the tween runs.
        /// </summary>
        private float liquidFillFraction;

        public Material LiquidMaterial
        {
            get
            {
                if (liquidMaterial == null)
                {
                    liquidMaterial = liquidContentRenderer.material;
                }
                return liquidMaterial;
            }
            set
            {
                liquidMaterial = value;
                liquidContentRenderer.material = value; 
            }
        }

        void Awake()
        {
            ResetContents();
        }

        public void ResetContents()
        {
            if(liquidMaterial == null)
            {
                liquidMaterial = liquidContentRenderer.material;
            }

            maxFillFraction = 0;
            liquidFillFraction = 0;

            UpdateLiquidHeight(0);
            HideLiquidContent();
        }

        /// <summary>
        /// Mathf.Lerp clamps the fraction. With min 0 and max 0.1, a fraction of 0.5 gives 0.05.
        /// </summary>
        public float GetContentLocalYPosition(float fraction)
        {     
           return Mathf.Lerp(contentMinY, contentMaxY, fraction);
        }

        public void AddVolume(Volume volume)
        {
            if (volume.IsLiquid)
            {   
                AddLiquid(volume);
            }
            else
            { 
                UpdateCollisionPlane(volume);
                
                AddWave(volume);
            }
        }

        void UpdateCollisionPlane(Volume volume)
        {
            colliderPlane.gameObject.layer = Layers.PARTICLES;

            // Any earlier plane move is stopped. The plane then snaps to the start height and
            // moves linearly to the end height over the volume's duration.
            colliderPlane.transform.DOKill();

            float startYPosition = GetContentLocalYPosition(volume.StartfillFraction);
            float endYPosition = GetContentLocalYPosition(volume.EndFillFraction);

            colliderPlane.transform.localPosition = Vector3.up * startYPosition;

            colliderPlane.transform.DOLocalMoveY(endYPosition, volume.Duration).SetEase(Ease.Linear);

            maxFillFraction = Mathf.Max(maxFillFraction, volume.EndFillFraction);
        }

        void AddLiquid(Volume volume)
        {   
            colliderPlane.gameObject.layer = Layers.PARTICLES;

            // On the first fill, the colours are set directly, so the colour tweens start from
            // this volume's colours and not from old ones.
            if (!liquidContentRenderer.gameObject.activeSelf)
            {   
                liquidMaterial.SetColor(SHADER_PROPERTY_COLOR, volume.LiquidEndColor);
                liquidMaterial.SetColor(SHADER_PROPERTY_BLEND_COLOR, volume.LiquidEndBlendColor);
                liquidContentRenderer.gameObject.SetActive(true);
            }

            UpdateCollisionPlane(volume);

            // The height tweens from the last stored fill and not from the current on-screen
            // height. A tween that is still running is killed first, so it cannot overlap with
            // this one.
            DOTween.Kill(this);
            // UpdateLiquidHeight acts as the setter for each frame. SetId(this) is what lets
            // DOTween.Kill(this) find the tween later.
            DOTween.To(UpdateLiquidHeight, liquidFillFraction, volume.EndFillFraction, volume.Duration).SetEase(volume.Ease).SetId(this);

            // AddWave kills every tween on the material when smoothness is at least 0.5. The
            // colour and smoothness tweens are started after it so that they survive.
            AddWave(volume);

            liquidMaterial.DOColor(volume.LiquidEndColor, SHADER_PROPERTY_COLOR, volume.Duration).SetEase(volume.Ease);
            liquidMaterial.DOColor(volume.LiquidEndBlendColor, SHADER_PROPERTY_BLEND_COLOR, volume.Duration).SetEase(volume.Ease);

            liquidMaterial.DOFloat(volume.Smoothness, SHADER_PROPERTY_SMOOTHNESS, volume.Duration).SetEase(volume.Ease);

            liquidFillFraction = volume.EndFillFraction;

            maxFillFraction = Mathf.Max(maxFillFraction, volume.EndFillFraction);
        }

        void AddWave(Volume volume)
        {
            // Only volumes with a smoothness of 0.5 or more start a wave.
            if (volume.Smoothness < 0.5f)
            {
                return;
            }

            // This stops every tween on the material, including colour or smoothness tweens that
            // are still running.
            liquidMaterial.DOKill();

            const float COOLDOWN_SMOOTHING = 2;
            // The wave fades for twice the volume's duration. For example, a 0.5 s volume snaps
            // the wave to 1 and eases it to 0 over 1 s.
            float duration = volume.Duration * COOLDOWN_SMOOTHING;

            liquidMaterial.SetFloat(SHADER_PROPERTY_WAVE, 1);
            
            liquidMaterial.DOFloat(0.0f, SHADER_PROPERTY_WAVE, duration).SetEase(volume.Ease);
        }

        void UpdateLiquidHeight(float endFillFraction)
        { 
            var localPosition = liquidContentTransform.localPosition;
            localPosition.y = GetContentLocalYPosition(endFillFraction);
            liquidContentTransform.localPosition = localPosition;

            var scale = scaleFillCurve.Evaluate(endFillFraction);

            // Only X and Z are scaled; Y stays at 1.
            liquidContentTransform.localScale = new Vector3(scale, 1, scale);
        }

        /// <summary>
        /// Tell the ProductCompositionLiquidContainer, what the fill fraction of liquid it has.
        /// </summary>
        public void SetLiquidAtFraction(float fillFraction)
        {
            // Places the liquid at a height at once, without a tween, and shows it. The stored
            // fill values are set to that height, even when it is lower than the old maximum.
            UpdateLiquidHeight(fillFraction);

            liquidContentRenderer.gameObject.SetActive(true);
            
            colliderPlane.transform.DOKill();

            float localYPosition = GetContentLocalYPosition(fillFraction);

            colliderPlane.transform.localPosition = Vector3.up * localYPosition;

            liquidFillFraction = fillFraction;
            maxFillFraction = fillFraction;
        }

        public void HideLiquidContent()
        {
            liquidContentRenderer.gameObject.SetActive(false);
        }

        public void BlendMaterialProperty(string propertyName, float startValue, float endValue, float duration)
        {
            // The property snaps to the start value, then tweens to the end value with DOTween's
            // default ease.
            liquidMaterial.SetFloat(propertyName, startValue);
            
            liquidMaterial.DOFloat(endValue, propertyName, duration);
        }

        protected virtual void OnValidate()
        {
            // Runs only in the editor, outside play mode, and for objects in a valid scene. This
            // lets the inspector slider preview the fill.
            if (Application.isPlaying || !Application.isEditor || !gameObject.scene.IsValid())
            {
                return;
            }

            SetLiquidAtFraction(editorFillValue);
        }
    }
}
