/*
 * Loadable texture whose pixels come from a snapshot taken by the shared renderer. It is built
 * either from a pooled prefab resource, which becomes its only loading dependency, or from a
 * GameObject given directly. A directly given GameObject is copied first when it is marked as a
 * prefab. Load shoots into the held texture, Unload releases it, and IsLoaded only tracks whether
 * a texture is held.
 */
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots
{
    public class SnapshotTexture : LoadableTexture, ILoadableWithDependencies
    {
        private readonly GameObject gameObject;
        private readonly ResourcePooledGameObject prefabResource;
        private readonly SnapshotSize size;
        private RenderTexture renderTexture;
        private readonly SnapshotCameraLocationID snapshotCameraLocationID;
        /// <summary>
        /// Set only by the GameObject constructor; true makes Load shoot a temporary copy.
        /// </summary>
        private bool gameObjectIsPrefab;

        public SnapshotTexture(ResourcePooledGameObject prefabResource, SnapshotCameraLocationID snapshotCameraLocationID, SnapshotSize size)
        {
            this.prefabResource = prefabResource;
            this.snapshotCameraLocationID = snapshotCameraLocationID;
            this.size = size;
            // The resource must be loaded before this texture, since Load takes the prefab from it
            // with Get.
            LoadingDependencies = new ILoadable[] { prefabResource };
        }

        public SnapshotTexture(GameObject gameObject, SnapshotCameraLocationID snapshotCameraLocationID, SnapshotSize size, bool isPrefab = false)
        {
            gameObjectIsPrefab = isPrefab;
            this.gameObject = gameObject;
            this.snapshotCameraLocationID = snapshotCameraLocationID;
            this.size = size;
            LoadingDependencies = new ILoadable[0];
        }

        public override void Load()
        {
            if(gameObject != null)
            {

                var GO = gameObject;
                // I'd rather not modify the GameObject we provided.
                if(gameObjectIsPrefab)
                    GO = Object.Instantiate(gameObject);

                // Passing the current renderTexture lets a reload render into the same texture
                // instead of obtaining another.
                renderTexture = SnapshotSystem.Renderer.ShootGameObject(GO, snapshotCameraLocationID, size, renderTexture);

                if(gameObjectIsPrefab)
                    Object.Destroy(GO);
            }
            else
            {
                renderTexture = SnapshotSystem.Renderer.ShootPrefab(prefabResource.Get(), snapshotCameraLocationID, size, renderTexture);
            }
        }

        public override void Unload()
        {
            if (renderTexture == null)
                return;

            // Nulling the field makes IsLoaded false and lets the next Load obtain a fresh
            // texture.
            RenderTextures.SafeRelease(renderTexture);
            renderTexture = null;
        }

        public override bool IsLoaded { get { return renderTexture != null; } }

        public override bool CanBeLoaded
        {
            // GameObject mode needs nothing else, while resource mode also needs a camera
            // location.
            get { return gameObject != null || (prefabResource != null && snapshotCameraLocationID != null); }
        }

        public override Texture Texture { get { return renderTexture; } }

        public void GetLoadingDependencies(IList<ILoadable> dependencies)
        {
            // Adds the resource only in resource mode, matching LoadingDependencies.
            if (prefabResource != null)
                dependencies.Add(prefabResource);
        }

        public ILoadable[] LoadingDependencies { get; private set; }

        public override string ToString()
        {
            if(gameObject != null)
                return "GUITexture from " + snapshotCameraLocationID.Name + " of " + gameObject.name;
            return "GUITexture of " + snapshotCameraLocationID.Name + " of " + prefabResource;
        }
    }
}
