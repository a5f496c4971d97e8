/*
 * Typed resource reference for RuntimeAnimatorController; Get, LoadAsync and AssetType all pass
 * that type to the base members.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourceRuntimeAnimatorController : ResourceAsset
	{
		public RuntimeAnimatorController Get() => Get<RuntimeAnimatorController>();

		public ResourceRequest LoadAsync() => LoadAsync<RuntimeAnimatorController>();
		

		public override Type AssetType()
		{
			return typeof( RuntimeAnimatorController );
		}
	}
}
