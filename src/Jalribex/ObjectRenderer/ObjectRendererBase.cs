using UnityEngine;

namespace Pelsara.Jalribex.ObjectRenderer {
    /// <summary>
    /// A camera with a spot in front of it: the object to render is put at the spot while the
    /// camera draws into the texture, and goes back to where it was when the renderer is cleared.
    /// </summary>
    public abstract class ObjectRendererBase : MonoBehaviour {
        [SerializeField] protected UnityEngine.Camera renderCamera;
        [SerializeField] protected Transform objectSpot;

        private GameObject target;
        private Transform targetParent;
        private Vector3 targetPosition;
        private Quaternion targetRotation;

        protected virtual void Awake() {
            // Renders only when asked, never every frame on its own.
            renderCamera.enabled = false;
            renderCamera.targetTexture = null;
        }

        protected void PlaceTarget(GameObject instance) {
            target = instance;
            targetParent = instance.transform.parent;
            targetPosition = instance.transform.localPosition;
            targetRotation = instance.transform.localRotation;
            instance.transform.SetParent(objectSpot, false);
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localRotation = Quaternion.identity;
        }

        protected static void Attach(UnityEngine.Camera camera, RenderTexture texture) {
            if (!texture.IsCreated())
                texture.Create();
            camera.targetTexture = texture;
        }

        /// <summary>
        /// Stops drawing and puts the rendered object back under its own parent.
        /// </summary>
        public virtual void Clear() {
            renderCamera.enabled = false;
            renderCamera.targetTexture = null;
            if (target != null && target.transform.parent == objectSpot) {
                target.transform.SetParent(targetParent, false);
                target.transform.localPosition = targetPosition;
                target.transform.localRotation = targetRotation;
            }
            target = null;
        }
    }
}
