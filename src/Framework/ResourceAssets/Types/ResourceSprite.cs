/*
 * Typed Sprite resource reference. Its Unload also frees the sprite's texture through
 * Resources.UnloadAsset before the base unload clears the cached reference.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourceSprite : ResourceAsset
	{
		public Sprite Get() => Get<Sprite>();

		public ResourceRequest LoadAsync() => LoadAsync<Sprite>();
		

		public override Type AssetType()
		{
			return typeof( Sprite );
		}

		public override void Unload()
		{
			Sprite sprite = (object)cachedObject as Sprite;
			if ( sprite != null )
			{
				Resources.UnloadAsset( sprite.texture );
			}

			base.Unload();
		}
	}
}
