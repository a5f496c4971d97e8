using UnityEngine;

namespace Pelsara.Jalribex.ObjectRenderer {
    /// <summary>
    /// Renders game objects into RenderTextures and hands out animating renderers; whatever it
    /// acquires or makes should be returned through one of the Release overloads.
    /// </summary>
    public interface IObjectRenderToTextureService {
        /// <summary>
        /// Renders given object to RenderTexture object.
        /// </summary>
        /// <param name="instance">Object that will be rendered.</param>
        /// <param name="texture">Render texture (will be created if is not given).</param>
        /// <param name="deactivateObject">Should object bo deactivated after rendering (default true).</param>
        /// <returns>Rendered texture object.</returns>
        RenderTexture RenderObject(GameObject instance, RenderTexture texture = null, bool deactivateObject = true);

        /// <summary>
        /// Create new animating object renderer.
        /// </summary>
        AnimatingObjectRenderer AcquireAnimatingObjectRenderer();

        /// <summary>
        /// Releases given prefab made by this renderer.
        /// </summary>
        void Release(GameObject prefab);
        
        /// <summary>
        /// Releases given ObjectRendererBase object.
        /// </summary>
        void Release(ObjectRendererBase targetObject);
    }
}
