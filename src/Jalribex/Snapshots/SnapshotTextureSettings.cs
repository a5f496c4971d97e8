/*
 * Sizes snapshot render textures: the height comes from the SnapshotSize value and the width
 * follows textureSizeRatio.
 */
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots
{
    public class SnapshotTextureSettings : MonoBehaviour
    {
        public const int DEFAULT_TEXTURE_HEIGHT = 256;

        [SerializeField] private Vector2 textureSizeRatio = new Vector2(1f, 1f);

        public RenderTexture CreateTexture(SnapshotSize size)
        {
            var sizeInPixels = (int)size;

            var heightSize = sizeInPixels;
            // A height of 300 with ratio (4, 3) gives 300 / 3 × 4 = 400 wide; the default ratio
            // (1, 1) gives a square.
            var widthSize = Mathf.RoundToInt(sizeInPixels / textureSizeRatio.y * textureSizeRatio.x);

            return RenderTextures.Obtain(widthSize, heightSize);
        }

        public static RenderTexture CreateDefaultTexture(SnapshotSize size)
        {
            var sizeInPixels = (int)size;
            return RenderTextures.Obtain(sizeInPixels, sizeInPixels);
        }
    }
}
