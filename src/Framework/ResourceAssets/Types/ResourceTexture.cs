/*
 * Typed resource reference for Texture, binding Get, LoadAsync and AssetType to that type.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourceTexture : ResourceAsset
	{
		public Texture Get() => Get<Texture>();

		public ResourceRequest LoadAsync() => LoadAsync<Texture>();
		

		public override Type AssetType()
		{
			return typeof( Texture );
		}
	}
}
