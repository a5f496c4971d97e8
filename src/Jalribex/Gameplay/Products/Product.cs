/*
 * Defines a base asset for spawnable items backed by a pooled prefab resource. It lazily builds
 * and caches an icon snapshot of the prefab, spawns instances through SimplePool and tracks a
 * loaded flag. Load sets the flag once, and Unload clears it only when GlobalLoadables.CanUnload
 * allows. The prefab is exposed as the sole default loading dependency.
 */
using System;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Pooling;
using Pelsara.Jalribex.Loading;
using Pelsara.Framework.Utilities;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Products
{
    public abstract class Product : EnumItem, ILoadableWithDependencies
    {
        [SerializeField, FormerlySerializedAs("resourcePrefab")]
        protected ResourcePooledGameObject prefab;

        public ResourcePooledGameObject Prefab
        {
            get { return prefab; }
        }

        [NonSerialized]
        private SnapshotTexture guiTexture;
        public SnapshotTexture GUITexture
        {
            get
            {
                // The snapshot is built on first access and then cached. With an invalid prefab it
                // logs an error but still builds the snapshot.
                if (guiTexture == null)
                {
                    if (!prefab.IsValid)
                    {
                        Debug.LogError("Product has no valid prefab reference", this);
                    }

                    guiTexture = new SnapshotTexture(
                        prefab,
                        SnapshotCameraLocationID.ProductDisplay,
                        SnapshotSizes.ProductIcon);
                }

                return guiTexture;
            }
        }

        public virtual SnapshotTexture PresentationGUITexture
        {
            get { return GUITexture; }
        }

        [NonSerialized]
        protected ILoadable[] loadingDependencies;

        [NonSerialized]
        private bool isLoaded;
        public bool IsLoaded
        {
            get { return isLoaded; }
        }

        public virtual string DisplayName
        {
            get { return Name.GetHumanReadableText(); }
        }

        public virtual string Description
        {
            get { return DisplayName; }
        }

        public virtual GameObject Spawn()
        {
            // A missing prefab yields null. An unloaded prefab only triggers a warning, and
            // spawning goes ahead.
            if (Prefab == null)
            {
                return null;
            }

            if (!Prefab.IsLoaded)
            {
                Debug.LogWarning("Spawning prefab that was not loaded yet!", this);
            }

            return SimplePool.Spawn(Prefab.Get());
        }

        public virtual GameObject SpawnAt(Transform parent)
        {
            var result = Spawn();
            if (result == null)
            {
                return null;
            }

            // Passing false keeps the instance's local position, rotation and scale, so they
            // become relative to the new parent rather than preserving world placement.
            result.transform.SetParent(parent, false);
            return result;
        }

        public void Load()
        {
            // After the first successful load, calls do nothing until Unload clears the flag.
            if (CanBeLoaded())
            {
                OnLoad();
            }
        }

        private bool CanBeLoaded()
        {
            return !isLoaded;
        }

        /// <summary>
        /// Overrides should call base so isLoaded becomes true. Otherwise every later Load runs
        /// OnLoad again.
        /// </summary>
        protected virtual void OnLoad()
        {
            isLoaded = true;
        }

        public void Unload()
        {
            if (CanBeUnloaded())
            {
                OnUnload();
            }
        }

        /// <summary>
        /// Lets subclasses that replace OnUnload without calling base still clear the loaded flag.
        /// </summary>
        protected void UnloadInternal()
        {
            isLoaded = false;
        }

        protected virtual void OnUnload()
        {
            UnloadInternal();
        }

        private bool CanBeUnloaded()
        {
            return GlobalLoadables.CanUnload(this);
        }

        public virtual ILoadable[] LoadingDependencies
        {
            get
            {
                // The array is built once and cached, so reassigning prefab afterwards does not
                // change the reported dependency.
                if (loadingDependencies == null)
                {
                    loadingDependencies = new ILoadable[]
                    {
                        prefab
                    };
                }
                return loadingDependencies;
            }
        }

    }
}
