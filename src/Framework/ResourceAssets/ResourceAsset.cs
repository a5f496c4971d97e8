/*
 * Generic ResourceAsset that fixes the asset type to T, so Get and AssetType both answer with T
 * without needing a separate subclass per type.
 */
using System;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.ResourceAssets.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.Framework.ResourceAssets
{
	[Serializable]
	public class ResourceAsset<T> : ResourceAsset where T : UnityEngine.Object
    {
	    public T Get() => Get<T>();

		public override Type AssetType()
	    {
		    return typeof( T );
	    }
    }
}
