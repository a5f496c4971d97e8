/*
 * Typed resource reference for GameObject prefabs. Load is virtual so that the pooled subclass can
 * add reference counting.
 */
using System;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourceGameObject : ResourceAsset
	{
		public GameObject Get() => Get<GameObject>();

		public virtual void Load()
		{
			Load<GameObject>();
		}

		public ResourceRequest LoadAsync() => LoadAsync<GameObject>();
		

		public override Type AssetType()
		{
			return typeof( GameObject );
		}

		/// <summary>
		/// Only drops the cached reference and the pending request; the base Unload is not called.
		/// </summary>
		public override void Unload()
		{
			cachedObject = null;
			resourceRequest = null;
		}
	}
}
