/*
 * Registers itself in Awake as the scene's IObjectRenderToTextureService. RenderObject moves an
 * object to the spot, renders one frame into a texture and puts the object back. Animating
 * renderers come from the pool, each at its own height, and are tracked in acquired until handed
 * to Release, which clears them first.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.ObjectRenderer {
    /// <summary>
    /// The scene's IObjectRenderToTextureService: draws single frames with its own camera and
    /// hands out pooled animating renderers, stacked apart so they do not see each other's objects.
    /// </summary>
    public class ObjectRenderToTextureService : ObjectRendererBase, IObjectRenderToTextureService {
        private const float YOFFSET_BETWEEN_RENDERERS = 30f;

        [SerializeField] private AnimatingObjectRenderer animatingRendererTemplate;
        [SerializeField] private int defaultTextureSize = 256;

        private readonly List<AnimatingObjectRenderer> acquired = new List<AnimatingObjectRenderer>();

        protected override void Awake() {
            base.Awake();
            // Only pooled copies of the template are handed out; the template itself stays
            // inactive.
            animatingRendererTemplate.gameObject.SetActive(false);
            ServiceLocator.Instance.RegisterInstance<IObjectRenderToTextureService>(this);
        }

        private void OnDestroy() {
            // Removes the registration only while it still points at this instance, so another
            // registered service stays in place.
            if (ReferenceEquals(ServiceLocator.Instance.GetService<IObjectRenderToTextureService>(true), this))
                ServiceLocator.Instance.Remove<IObjectRenderToTextureService>();
        }

        public RenderTexture RenderObject(GameObject instance, RenderTexture texture = null, bool deactivateObject = true) {
            // A texture made here is square, defaultTextureSize (256 unless set) on each side.
            if (texture == null)
                texture = RenderTextures.Obtain(defaultTextureSize, defaultTextureSize);

            PlaceTarget(instance);
            Attach(renderCamera, texture);
            renderCamera.Render();
            // Clear follows the single Render, so the object is back under its own parent before
            // the caller gets the texture.
            Clear();

            if (deactivateObject)
                instance.SetActive(false);
            return texture;
        }

        public AnimatingObjectRenderer AcquireAnimatingObjectRenderer() {
            // Each renderer takes the lowest height no other acquired renderer holds: 30, 60, ...
            var slot = 1;
            while (acquired.Exists(r => Mathf.Approximately(r.transform.localPosition.y, YOFFSET_BETWEEN_RENDERERS * slot)))
                slot++;
            var objectRenderer = SimplePool.Spawn(animatingRendererTemplate, transform);
            // For example, with renderers held at 30 and 90, the new one goes to 60.
            objectRenderer.transform.localPosition = new Vector3(0f, YOFFSET_BETWEEN_RENDERERS * slot, 0f);
            acquired.Add(objectRenderer);
            return objectRenderer;
        }

        public void Release(GameObject prefab) {
            SimplePool.Despawn(prefab);
        }

        public void Release(ObjectRendererBase targetObject) {
            targetObject.Clear();
            // Only renderers still in acquired go back to the pool; releasing one twice despawns
            // it once.
            if (targetObject is AnimatingObjectRenderer animating && acquired.Remove(animating))
                SimplePool.Despawn(animating);
        }
    }
}
