/*
 * Typed resource reference whose Get, LoadAsync and AssetType are fixed to the ScriptableObject
 * base type.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourceScriptableObject : ResourceAsset
	{
		public ScriptableObject Get() => Get<ScriptableObject>();

		public ResourceRequest LoadAsync() => LoadAsync<ScriptableObject>();
		

		public override Type AssetType()
		{
			return typeof( ScriptableObject );
		}
	}
}
