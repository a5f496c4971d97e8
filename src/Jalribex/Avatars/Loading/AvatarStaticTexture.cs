/*
 * Loadable texture holding one still render of an avatar. Load obtains a render texture sized from
 * the avatar data and, if needed, switches the avatar object on. It renders the object once
 * through the render-to-texture service, then restores the object's previous active state. Unlike
 * the animated variant, no renderer is held, and Unload always releases the texture, even for the
 * local player's avatar.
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
    public class AvatarStaticTexture : LoadableTexture, ILoadableWithDependencies
    {
        private static ServiceReference<IObjectRenderToTextureService> objectRenderer;
        [NonSerialized]
        private RenderTexture renderTexture;
        [NonSerialized]
        private AvatarData avatarData;
        public AvatarStaticTexture(AvatarData avatarData)
        {
            this.avatarData = avatarData;
            LoadingDependencies = new ILoadable[] { avatarData };
        }

        public override void Load()
        {
            if (renderTexture != null && renderTexture.IsCreated())
            {
                return;
            }

            renderTexture = GetRenderTexture(avatarData.TextureDimensions);

            if (renderTexture == null)
            {
                return;
            }


            // Objects from AvatarObjects.CreateInstance start inactive, so the state is saved
            // before the object is switched on just for this render.
            bool wasActive = avatarData.AvatarObject.gameObject.activeSelf;
            if(wasActive == false)
            {
                avatarData.AvatarObject.gameObject.SetActive(true);
            }

            // A single render; the texture then keeps that frame until Unload.
            objectRenderer.Reference.RenderObject(avatarData.AvatarObject.gameObject, renderTexture);
            avatarData.AvatarObject.gameObject.SetActive(wasActive);
        }

        private static RenderTexture GetRenderTexture(Vector2 dimensions)
        {
            // Same rule as the animated variant: each side must exceed 1, and fractional sizes are
            // truncated.
            if (dimensions.x <= 1 || dimensions.y <= 1)
            {
                return null;
            }
            return RenderTextures.Obtain((int)dimensions.x,
                                         (int)dimensions.y);
        }

        public override void Unload()
        {
            if (renderTexture != null)
            {
                RenderTextures.SafeRelease(renderTexture);
                renderTexture = null;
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
            return "AvatarStaticTexture of " + avatarData;
        }
    }
}
