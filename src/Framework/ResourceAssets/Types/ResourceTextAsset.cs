/*
 * Typed resource reference for TextAsset, with Get, LoadAsync and AssetType all bound to that
 * type.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourceTextAsset : ResourceAsset
	{
		public TextAsset Get() => Get<TextAsset>();

		public ResourceRequest LoadAsync() => LoadAsync<TextAsset>();
		

		public override Type AssetType()
		{
			return typeof( TextAsset );
		}
	}
}
