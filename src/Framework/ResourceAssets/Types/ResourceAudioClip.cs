/*
 * Typed resource reference for AudioClip, with synchronous and asynchronous loads fixed to that
 * type.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourceAudioClip : ResourceAsset
	{
		public AudioClip Get() => Get<AudioClip>();

		public ResourceRequest LoadAsync() => LoadAsync<AudioClip>();

		public override Type AssetType()
		{
			return typeof( AudioClip );
		}
	}
}
