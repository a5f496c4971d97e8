/*
 * Renders GameObjects into RenderTextures, either as one-off snapshots or as live streams. A
 * snapshot places the object at a camera location and moves it and its children onto the layer
 * that the location's composition culls for. It then renders the snapshot camera once by hand and
 * puts back the layers and the location. A stream keeps a spawned instance on stage: the local
 * variant leaves the snapshot camera enabled on a caller's texture, while the fullscreen variant
 * hands fullscreenCamera to the camera controller as an override. StoreLayers and RestoreLayers
 * share one dictionary, so every store must be followed by a restore before the next.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.SubPrefab;
using Pelsara.Pooling;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots
{
    /// <summary>
    /// CloseStream is implemented explicitly for both IRendererInstance and
    /// ISingletonSnapshotRenderer, so which cleanup runs depends on the interface the caller holds.
    /// </summary>
    public class SnapshotRenderer : MonoBehaviour, IOnDespawn, ISingletonSnapshotRenderer, IRendererInstance
    {
        /// <summary>
        /// Serves one-off shots and local streams, while fullscreenCamera serves only the
        /// fullscreen stream.
        /// </summary>
        [SerializeField] private AspectCamera snapshotCamera;
        [SerializeField] private AspectCamera fullscreenCamera;

        /// <summary>
        /// Used only to set and release the override camera for the fullscreen stream.
        /// </summary>
        private ServiceReference<CameraController> cameraController;
        /// <summary>
        /// Location that the fullscreen stream added livePrefabInstance to; while non-null, the
        /// singleton CloseStream removes the instance from it.
        /// </summary>
        private SnapshotCameraPositionComponent livePrefabCameraPositionComponent;
        /// <summary>
        /// Pooled instance owned by the current stream; it is despawned by CloseStream or
        /// OnDespawn.
        /// </summary>
        private GameObject livePrefabInstance;
        private bool isStreaming;

        /// <summary>
        /// Vertical spacing between locally streaming renderers: with two registered, they sit at y
        /// = 30 and y = 60.
        /// </summary>
        private const float YOFFSET_BETWEEN_RENDERS = 30f;

        /// <summary>
        /// Original layer of every GameObject under the current target, filled by StoreLayers and
        /// emptied by RestoreLayers.
        /// </summary>
        private readonly Dictionary<GameObject, int> gameObjectsToLayers = new Dictionary<GameObject, int>();
        /// <summary>
        /// Reused buffer for GetComponentsInChildren, cleared after each use.
        /// </summary>
        private readonly List<Transform> childrenTransforms = new List<Transform>();

        public bool IsStreaming { get { return isStreaming; } }

        private void Awake()
        {
            // We use explicit rendering.
            var camera = snapshotCamera.GetComponent<UnityEngine.Camera>();
            // Stays off until Shoot renders by hand or Stream turns it on, and a null target means
            // it holds no texture between uses.
            camera.enabled = false;
            camera.targetTexture = null;
        }

        /// <summary>
        /// Renders a fresh pooled instance and returns it to the pool, so its transform is not
        /// restored. A null prefab logs an error and yields null. A passed targetTexture is
        /// rendered into and returned.
        /// </summary>
        public RenderTexture ShootPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture targetTexture = null)
        {
            if (targetPrefab == null)
            {
                Debug.LogError("Tried to snapshot a null-prefab");
                return null;
            }

            GameObject gameObjectInstance = SimplePool.Spawn(targetPrefab);
            // Activated explicitly, since inactive objects are not rendered.
            gameObjectInstance.SetActive(true);

            RenderTexture renderTexture = Shoot(gameObjectInstance, targetCameraLocationId, targetTexture, size);

            SimplePool.Despawn(gameObjectInstance);

            return renderTexture;
        }

        /// <summary>
        /// Renders an existing object and then returns it to its original parent, local transform
        /// and active flag, since Shoot reparents, resets and activates it. Layers are already put
        /// back inside Shoot.
        /// </summary>
        public RenderTexture ShootGameObject(GameObject targetGameObject, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture targetTexture = null)
        {
            var originalParent = targetGameObject.transform.parent;
            var originalPosition = targetGameObject.transform.localPosition;
            var originalRotation = targetGameObject.transform.localRotation;
            var originalScale = targetGameObject.transform.localScale;
            var originalActive = targetGameObject.activeSelf;
            targetGameObject.SetActive(true);

            var returnTexture = Shoot(targetGameObject, targetCameraLocationId, targetTexture, size);

            // worldPositionStays is false, so the saved local values below apply directly under
            // the original parent.
            targetGameObject.transform.SetParent(originalParent, false);
            targetGameObject.transform.localPosition = originalPosition;
            targetGameObject.transform.localRotation = originalRotation;
            targetGameObject.transform.localScale = originalScale;
            targetGameObject.SetActive(originalActive);

            return returnTexture;
        }

        /// <summary>
        /// Shared work of both shoot methods; the caller activates the object first. A non-null
        /// targetTexture is reused at its current size; otherwise a new one is built from size and
        /// the object's SnapshotTextureSettings.
        /// </summary>
        private RenderTexture Shoot(GameObject targetGameObject, SnapshotCameraLocationID targetCameraLocationId, RenderTexture targetTexture, SnapshotSize size)
        {
            var cameraPositionComponent = targetCameraLocationId.Get<SnapshotCameraPositionComponent>();

            // Instantiate all subprefabs, so SetLayerRecursively does deals with them correctly
            // It might be cleaner if the pooled gameobject instantiated and pooled its children on spawn
            // and unpooled on it's recycle.
            foreach (var subPrefab in targetGameObject.GetComponentsInChildren<SubPrefab>(true))
                subPrefab.Instantiate();

            // Store same layers for all children GameObjects
            StoreLayers(targetGameObject);

            // 1. Setup the camera
            SetupCamera(cameraPositionComponent);

            // 2. Change the layer of the object to be the only layer to be rendered by the camera.
            SetupTargetLayer(targetGameObject, cameraPositionComponent.Composition);

            // 3. Setup the position and parenting of our targetGameObject on the scene.
            cameraPositionComponent.AddObject(targetGameObject);
            // These resets are relative to the parent that AddObject sets. They run before
            // SnapshotSettings, so per-location values override them.
            targetGameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            targetGameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            targetGameObject.transform.localScale = new Vector3(1f, 1f, 1f);

            // 4. Force the targetGameobject to be on pause by disabling the animator at the very first frame
            // this prevents that the snapshot itself may be animating if the animator option is on. 
            var animator = targetGameObject.GetComponent<Animator>();
            // Only written back when an Animator exists, so the false default never reaches a
            // component.
            var initialAnimatorEnabledState = false;
            if (animator != null)
            {
                initialAnimatorEnabledState = animator.enabled;
                animator.enabled = false;
            }

            // 5. Apply any settings from this targetGameObject
            var snapshotSettings = targetGameObject.GetComponent<SnapshotSettings>();
            // ApplySettings leaves the transform as reset here when no entry matches this
            // location.
            if (snapshotSettings != null)
                snapshotSettings.ApplySettings(targetCameraLocationId);

            // 6. Adjust the RenderTexture size to the new one
            if (targetTexture == null)
                targetTexture = CreateRenderTexture(targetGameObject, size);

            // enabled stays false, so Render draws exactly one frame into the texture; clearing
            // targetTexture afterwards leaves the camera unbound until the next use.
            snapshotCamera.Camera.enabled = false;
            snapshotCamera.Camera.targetTexture = targetTexture;
            snapshotCamera.Camera.Render();
            snapshotCamera.Camera.targetTexture = null;
            if (animator != null)
                animator.enabled = initialAnimatorEnabledState;

            // Empties gameObjectsToLayers, which the next StoreLayers relies on because
            // Dictionary.Add throws on a GameObject already present.
            RestoreLayers();

            cameraPositionComponent.RemoveObject(targetGameObject);
            // Returns the caller's texture when one was passed, so a reload can reuse the same
            // texture.
            return targetTexture;
        }

        /// <summary>
        /// Only a SnapshotTextureSettings on the root object is consulted; without it the texture
        /// is square.
        /// </summary>
        private static RenderTexture CreateRenderTexture(GameObject gameObject, SnapshotSize size)
        {
            RenderTexture renderTexture;
            var textureSettings = gameObject.GetComponent<SnapshotTextureSettings>();
            if (textureSettings == null)
                renderTexture = SnapshotTextureSettings.CreateDefaultTexture(size);
            else
                renderTexture = textureSettings.CreateTexture(size);
            return renderTexture;
        }

        /// <summary>
        /// With an empty dictionary this does nothing, which lets OnDespawn and CloseStream call it
        /// unconditionally.
        /// </summary>
        private void RestoreLayers()
        {
            foreach (var gameObjectToLayer in gameObjectsToLayers)
                gameObjectToLayer.Key.layer = gameObjectToLayer.Value;

            gameObjectsToLayers.Clear();
        }

        private void StoreLayers(GameObject gameObjectInstance)
        {
            // Passing true includes inactive children, and the result also contains the object's
            // own Transform, so the root's layer is stored too.
            gameObjectInstance.GetComponentsInChildren<Transform>(true, childrenTransforms);
            foreach (var childTransform in childrenTransforms)
               gameObjectsToLayers.Add(childTransform.gameObject, childTransform.gameObject.layer);
            childrenTransforms.Clear();
        }

        /// <summary>
        /// Copies pose, field-of-view mode and field of view from the location; ModeBlendValue is 0
        /// for a horizontally fixed field of view and 1 for any other mode.
        /// </summary>
        private void SetupCamera(AspectCamera targetCamera, SnapshotCameraPositionComponent cameraCompositionComponent)
        {
            targetCamera.transform.position = cameraCompositionComponent.Position;
            targetCamera.transform.eulerAngles = cameraCompositionComponent.EulerAngles;
            targetCamera.ModeBlendValue = cameraCompositionComponent.FixateFieldOfViewMode == FixateFieldOfViewMode.Horizontal ? 0 : 1;
            targetCamera.FieldOfView = cameraCompositionComponent.FieldOfView;
            
            // Pairs with SetupTargetLayer: ObjectOnly sees only the snapshot layer the target is
            // moved to, and FullScene sees the default mask. An unknown composition logs an error
            // and keeps the previous mask.
            switch (cameraCompositionComponent.Composition)
            {
                case SnapshotCompositionType.ObjectOnly:
                    targetCamera.Camera.cullingMask = Layers.SNAPSHOT_MASK;
                    break;
                case SnapshotCompositionType.FullScene:
                    targetCamera.Camera.cullingMask = Layers.DEFAULT_MASK;
                    break;
                default:
                    Debug.LogError("Unknown targetComposition: " + cameraCompositionComponent.Composition);
                    break;
            }
        }

        private void SetupCamera(SnapshotCameraPositionComponent cameraCompositionComponent)
        {
            SetupCamera(snapshotCamera, cameraCompositionComponent);
        }

        private static void SetupTargetLayer(GameObject targetObject, SnapshotCompositionType targetComposition)
        {
            // Unknown compositions leave the layers unchanged, without the error that SetupCamera
            // logs.
            switch(targetComposition)
            {
                case SnapshotCompositionType.ObjectOnly:
                    targetObject.SetLayerRecursive(Layers.SNAPSHOT);
                    break;
                case SnapshotCompositionType.FullScene:
                    targetObject.SetLayerRecursive(Layers.DEFAULT);
                    break;
            }
        }

        #region Streaming

        /// <summary>
        /// Shows the live instance through fullscreenCamera as the controller's override. No layers
        /// are stored and the renderer is not registered locally, so
        /// ISingletonSnapshotRenderer.CloseStream is the matching cleanup.
        /// </summary>
        private void StreamFullscreen(SnapshotCameraLocationID targetCameraLocationId)
        {
            // Kept in a field so that the singleton CloseStream can later remove the instance from
            // this location.
            livePrefabCameraPositionComponent = targetCameraLocationId.Get<SnapshotCameraPositionComponent>();

            SetupCamera(fullscreenCamera, livePrefabCameraPositionComponent);

            // 3. Setup the position and parenting of our targetGameObject on the scene.
            // We only need to destroy it when we stop streaming.
            livePrefabCameraPositionComponent.AddObject(livePrefabInstance);

            isStreaming = true;

            cameraController.Reference.SetOverrideCamera(fullscreenCamera);
        }

        public void StreamPrefabFullscreen(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId)
        {
            // Overwrites any previous livePrefabInstance, so an earlier stream must be closed
            // first.
            livePrefabInstance = SimplePool.Spawn(targetPrefab);
            // Parented beside the location's own GameObject with reset local values, so
            // SnapshotSettings applies its offsets in that space.
            livePrefabInstance.transform.SetParent(targetCameraLocationId.GameObject.transform.parent, false);
            livePrefabInstance.transform.ResetLocal();

            // 4. Apply any settings from this targetGameObject
            var snapshotSettings = livePrefabInstance.GetComponent<SnapshotSettings>();
            if (snapshotSettings != null)
                snapshotSettings.ApplySettings(targetCameraLocationId);

            StreamFullscreen(targetCameraLocationId);
        }

        /// <summary>
        /// Leaves snapshotCamera enabled on renderTexture, so the texture updates every frame until
        /// IRendererInstance.CloseStream disables it.
        /// </summary>
        private void Stream(SnapshotCameraLocationID targetCameraLocationId, RenderTexture renderTexture)
        {
            var cameraPositionComponent = targetCameraLocationId.Get<SnapshotCameraPositionComponent>();

            // 1. Setup the camera
            SetupCamera(snapshotCamera, cameraPositionComponent);

            // Store layer
            StoreLayers(livePrefabInstance);

            // 2. Change the layer of the object to be the only layer to be rendered by the camera.
            SetupTargetLayer(livePrefabInstance, cameraPositionComponent.Composition);

            // 3. Setup the position and parenting of our targetGameObject on the scene.
            // We only need to destroy it when we stop streaming.
            livePrefabInstance.transform.SetParent(snapshotCamera.transform);
            snapshotCamera.transform.localPosition = Vector3.zero;
            snapshotCamera.transform.localRotation = Quaternion.identity;

            // 6. Adjust the RenderTexture size to the new one
            snapshotCamera.Camera.targetTexture = renderTexture;
            // Once enabled, the camera renders each frame on its own, unlike the single manual
            // Render in Shoot.
            snapshotCamera.Camera.enabled = true;

            isStreaming = true;
        }

        /// <summary>
        /// Unlike the fullscreen variant, this registers the renderer in the shared static list and
        /// draws into the caller's renderTexture.
        /// </summary>
        public void StreamPrefab(GameObject targetPrefab, SnapshotCameraLocationID targetCameraLocationId, SnapshotSize size, RenderTexture renderTexture)
        {
            livePrefabInstance = SimplePool.Spawn(targetPrefab);

            // Registration moves this renderer's own transform before the instance is placed.
            RegisterLocalStreamingRenderer();

            livePrefabInstance.transform.SetParent(targetCameraLocationId.GameObject.transform.parent, false);
            livePrefabInstance.transform.ResetLocal();

            // 4. Apply any settings from this targetGameObject
            var snapshotSettings = livePrefabInstance.GetComponent<SnapshotSettings>();
            if (snapshotSettings != null)
                snapshotSettings.ApplySettings(targetCameraLocationId);

            Stream(targetCameraLocationId, renderTexture);
        }

        /// <summary>
        /// Adds this renderer to the static list and restacks every registered renderer by list
        /// order, so each local stream gets its own height.
        /// </summary>
        private void RegisterLocalStreamingRenderer()
        {
            localStreamingRenderers.Add(this);

            var position = Vector3.zero;

            position.y += YOFFSET_BETWEEN_RENDERS;

            for (int i = 0; i < localStreamingRenderers.Count; ++i)
            {
                var r = localStreamingRenderers[i];
                // Entry i lands at local y = 30 × (i + 1), with x and z zero.
                r.transform.localPosition = position;
                position.y += YOFFSET_BETWEEN_RENDERS;
            }
        }

        /// <summary>
        /// The remaining renderers keep their positions, and List.Remove does nothing when this
        /// renderer is not listed.
        /// </summary>
        private void RemoveLocalStreamingRenderer()
        {
            localStreamingRenderers.Remove(this);
        }

        /// <summary>
        /// Static, so it is shared by all SnapshotRenderer instances.
        /// </summary>
        private static List<SnapshotRenderer> localStreamingRenderers = new List<SnapshotRenderer>();

        /// <summary>
        /// Part common to both close paths: clears the flag and despawns the live instance if there
        /// is one.
        /// </summary>
        private void CloseStream()
        {
            isStreaming = false;

            if (livePrefabInstance != null)
            {
                SimplePool.Despawn(livePrefabInstance);
                livePrefabInstance = null;
            }
        }

        /// <summary>
        /// Cleanup for local streams and the path SnapshotSystem.Release takes: it also restores
        /// layers, deregisters the renderer and puts the camera back into manual mode.
        /// </summary>
        void IRendererInstance.CloseStream()
        {
            CloseStream();
            RestoreLayers();
            RemoveLocalStreamingRenderer();
            snapshotCamera.Camera.enabled = false;
            snapshotCamera.Camera.targetTexture = null;
        }

        /// <summary>
        /// Cleanup for fullscreen streams: the instance is taken off its location before the shared
        /// CloseStream despawns and nulls it.
        /// </summary>
        void ISingletonSnapshotRenderer.CloseStream()
        {
            if (livePrefabCameraPositionComponent != null)
            {
                livePrefabCameraPositionComponent.RemoveObject(livePrefabInstance);
                livePrefabCameraPositionComponent = null;
            }

            CloseStream();

            // Release the override camera
            if (fullscreenCamera.enabled)
            {
                cameraController.Reference.DisableCameraOverride();
            }
        }

        #endregion

        #region Pooling interface

        /// <summary>
        /// Each step does nothing when there is nothing to undo, so this is harmless after a proper
        /// close.
        /// </summary>
        public void OnDespawn()
        {
            // Onl for cases when the renderer was not closed and abandoned on despawn
            RestoreLayers();
            RemoveLocalStreamingRenderer();

            if (livePrefabInstance != null)
            {
                SimplePool.Despawn(livePrefabInstance);
                livePrefabInstance = null;
            }
        }

        #endregion
    }
}
