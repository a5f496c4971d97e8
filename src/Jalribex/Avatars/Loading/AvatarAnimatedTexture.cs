/*
 * Loadable texture showing a live, animating render of an avatar. Load obtains a render texture
 * sized from the avatar data and acquires an animating renderer from the render-to-texture
 * service. It then activates the avatar object and hands the object and the texture to that
 * renderer. The avatar data is listed as a loading dependency, and Load reads its
 * TextureDimensions and AvatarObject. Unload returns the texture and the renderer to their pools,
 * unless the data is the local player's current avatar.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.ObjectRenderer;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Pelsara.Jalribex.Avatars.Loading
{
    public class AvatarAnimatedTexture : LoadableTexture, ILoadableWithDependencies
    {
        /// <summary>
        /// Static, so every instance resolves the same service.
        /// </summary>
        private static ServiceReference<IObjectRenderToTextureService> objectRenderer;
        [NonSerialized]
        private RenderTexture renderTexture;
        [NonSerialized]
        private AvatarData avatarData;
        [NonSerialized]
        private AnimatingObjectRenderer animatingObjectRenderer;

        public AvatarAnimatedTexture(AvatarData avatarData)
        {
            this.avatarData = avatarData;
            LoadingDependencies = new ILoadable[] { avatarData };
        }

        public override void Load()
        {
            // A texture that exists and is still created means Load already ran, so nothing is
            // acquired twice.
            if (renderTexture != null && renderTexture.IsCreated())
            {
                return;
            }

            renderTexture = GetRenderTexture(avatarData.TextureDimensions);

            // Too-small dimensions leave the texture null, so no renderer is acquired and IsLoaded
            // stays false.
            if (renderTexture == null)
            {
                return;
            }

            animatingObjectRenderer = objectRenderer.Reference.AcquireAnimatingObjectRenderer();
            // The avatar object is left active here; AvatarStaticTexture instead restores its
            // previous state.
            avatarData.AvatarObject.gameObject.SetActive(true);
            animatingObjectRenderer.RenderObject(avatarData.AvatarObject.gameObject, renderTexture);
        }

        private static RenderTexture GetRenderTexture(Vector2 dimensions)
        {
            // Both sides must exceed 1; e.g. 256×1 returns null, while 128.7×64 obtains a 128×64
            // texture, because the cast truncates.
            if (dimensions.x <= 1 || dimensions.y <= 1)
            {
                return null;
            }
            return RenderTextures.Obtain((int)dimensions.x,
                                         (int)dimensions.y);
        }

        public override void Unload()
        {
            // While this data is the local player's avatar, Unload does nothing and both the
            // texture and the renderer stay held.
            if (LocalPlayer.Instance != null && LocalPlayer.Instance.Avatar == avatarData)
            {
                return;
            }

            if (renderTexture != null)
            {
                RenderTextures.SafeRelease(renderTexture);
                renderTexture = null;
            }
            if (animatingObjectRenderer != null)
            {
                objectRenderer.Reference.Release(animatingObjectRenderer);
                animatingObjectRenderer = null;
            }
        }

        /// <summary>
        /// Only checks for a reference, so a texture that exists but is no longer created still
        /// counts as loaded.
        /// </summary>
        public override bool IsLoaded { get { return renderTexture != null; } }
        public override bool CanBeLoaded { get { return avatarData != null && objectRenderer.Reference != null; } }
        public override Texture Texture { get { return renderTexture; } }


        public ILoadable[] LoadingDependencies { get; private set; }

        public override string ToString()
        {
            return GetType().Name + " of " + avatarData;
        }
    }
}
