namespace Pelsara.Jalribex.UI.Inventory
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A repeating background pattern that scrolls: the raw image's uv rect moves at a steady
    /// speed, and is as wide as the pattern multiplier says, so a wider background repeats the
    /// pattern more often instead of stretching it.
    /// </summary>
    [RequireComponent(typeof(RawImage))]
    public class AnimatedUVRawImage : MonoBehaviour
    {
        [SerializeField]
        private Vector2 scrollSpeed = new Vector2(0.05f, 0f);

        [SerializeField]
        private float patternMultiplier = 1f;

        private RawImage rawImage;
        private Vector2 offset;

        public float PatternMultiplier
        {
            get { return patternMultiplier; }
            set
            {
                patternMultiplier = value;
                Apply();
            }
        }

        private void Awake()
        {
            rawImage = GetComponent<RawImage>();
            offset = rawImage.uvRect.position;
        }

        private void Update()
        {
            offset += scrollSpeed * Time.deltaTime;
            offset.x -= Mathf.Floor(offset.x);
            offset.y -= Mathf.Floor(offset.y);
            Apply();
        }

        private void Apply()
        {
            if (rawImage == null)
            {
                return;
            }
            Rect uvRect = rawImage.uvRect;
            rawImage.uvRect = new Rect(offset.x, offset.y, patternMultiplier, uvRect.height);
        }
    }
}
