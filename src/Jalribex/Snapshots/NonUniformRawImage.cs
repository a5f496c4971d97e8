/*
 * A RawImage that keeps its required AspectRatioFitter set to the current texture's
 * width-to-height ratio, updating it whenever the material is marked dirty.
 */
using UnityEngine;
using UnityEngine.UI; 

namespace Pelsara.Jalribex.Snapshots {

    [RequireComponent(typeof(AspectRatioFitter))]
    public class NonUniformRawImage : RawImage {

        AspectRatioFitter aspectRatioFitter = null;

        AspectRatioFitter AspectRatioFitter {
            get {
                if (aspectRatioFitter == null)
                    aspectRatioFitter = GetComponent<AspectRatioFitter>();
                return aspectRatioFitter;
            }
        }

        public override void SetMaterialDirty() {
            base.SetMaterialDirty();

            // A 512 by 256 texture sets the ratio to 2; the float cast avoids integer division.
            if (texture != null)
                AspectRatioFitter.aspectRatio = texture.width / (float)texture.height;
        }
    }
}
