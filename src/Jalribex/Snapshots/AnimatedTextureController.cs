/*
 * Streams a live render of a prefab into a render texture and exposes it as a loadable texture.
 * Load creates the texture when needed, sizing it from the prefab's SnapshotTextureSettings
 * component or from a default. It then acquires a renderer from SnapshotSystem and streams the
 * prefab from the product-display camera location into that texture. Unload releases both, and
 * each call checks for null first, so repeating either call does nothing extra.
 */
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Snapshots.Camera;
using UnityEngine;

namespace Pelsara.Jalribex.Snapshots {
	public class AnimatedTextureController : LoadableTexture {

        GameObject prefab;
        IRendererInstance rendererInstance = null;
        RenderTexture renderTexture = null;
        SnapshotTextureSettings textureSettings = null;

        SnapshotSize size;

        public AnimatedTextureController(GameObject prefab, SnapshotSize size) {
            if (prefab == this.prefab) {
                return;
            }

            this.prefab = prefab;
            this.textureSettings = null;
            this.size = size;
        }

        public override void Load() {
            if (renderTexture == null) {
                // The settings lookup is cached after it succeeds, so GetComponent only runs again
                // while the component is missing.
                if (textureSettings == null) {
                    textureSettings = prefab.GetComponent<SnapshotTextureSettings>();
                }

                if (textureSettings == null) {
                    renderTexture = SnapshotTextureSettings.CreateDefaultTexture(size);
                }
                else {
                    renderTexture = textureSettings.CreateTexture(size);
                }
            }

            // The texture is created first because StreamPrefab receives it as its render target.
            if (rendererInstance == null) {
                rendererInstance = SnapshotSystem.Acquire();
                rendererInstance.StreamPrefab(prefab, Camera.SnapshotCameraLocationID.ProductDisplay, size, renderTexture);
            }
        }

        public override void Unload() {
            if (renderTexture != null) {
                RenderTextures.SafeRelease(renderTexture);
                renderTexture = null;
            }

            if (rendererInstance != null) {
                rendererInstance.Release();
                rendererInstance = null;
            }
        }

        /// <summary>
        /// The texture must also report IsCreated, so a texture object without a created hardware
        /// resource counts as not loaded.
        /// </summary>
        public override bool IsLoaded {
            get { return renderTexture != null && renderTexture.IsCreated() && rendererInstance != null; }
        }

        public override bool CanBeLoaded {
            get { return prefab != null;  }
        }

        public override Texture Texture {
            get { return renderTexture; }
        }
    }
}
