using UnityEngine;

namespace Pelsara.Jalribex.ObjectRenderer {
    /// <summary>
    /// Keeps drawing its object into the texture every frame, so the object's animation shows,
    /// until it is released to the render service.
    /// </summary>
    public class AnimatingObjectRenderer : ObjectRendererBase {
        public void RenderObject(GameObject instance, RenderTexture texture) {
            Clear();
            PlaceTarget(instance);
            Attach(renderCamera, texture);
            renderCamera.enabled = true;
        }
    }
}
