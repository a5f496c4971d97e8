using System;
using UnityEngine;

using Object = UnityEngine.Object;

namespace Pelsara.Framework.ResourceAssets
{
	/// <summary>
	/// A serialized reference to an asset by its guid, loaded on demand from Resources through the
	/// path of its ResourceAssetRegistry entry. Get loads the asset at once when it is not loaded
	/// yet; LoadAsync starts a request that Get then completes. The loaded asset is kept until
	/// Unload.
	/// </summary>
	[Serializable]
	public abstract class ResourceAsset
	{
		[SerializeField]
		protected string guid;

		protected Object cachedObject;

		protected ResourceRequest resourceRequest;

		/// <summary>
		/// True when the guid has an entry in the registry.
		/// </summary>
		public string GUID
		{
			get { return guid; }
		}

		public bool IsValid
		{
			get
			{
				ResourceAssetRegistryEntry entry;
				return ResourceAssetRegistry.HasAssetEntry( guid, out entry );
			}
		}

		public bool IsLoaded => cachedObject != null;

		public abstract Type AssetType();

		/// <summary>
		/// Null when the guid has no registry entry or Resources holds no such asset.
		/// </summary>
		public T Get<T>() where T : Object
		{
			if ( cachedObject == null && resourceRequest != null )
			{
				cachedObject = resourceRequest.asset;
				resourceRequest = null;
			}

			if ( cachedObject == null )
			{
				Load<T>();
			}

			return cachedObject as T;
		}

		public void Load<T>() where T : Object
		{
			if ( cachedObject != null )
			{
				return;
			}

			ResourceAssetRegistryEntry entry;
			if ( ResourceAssetRegistry.HasAssetEntry( guid, out entry ) )
			{
				cachedObject = Resources.Load( entry.Path, typeof( T ) );
			}
		}

		/// <summary>
		/// A request already running is returned again; null when the guid has no registry entry.
		/// </summary>
		public ResourceRequest LoadAsync<T>() where T : Object
		{
			if ( resourceRequest != null )
			{
				return resourceRequest;
			}

			ResourceAssetRegistryEntry entry;
			if ( ResourceAssetRegistry.HasAssetEntry( guid, out entry ) )
			{
				resourceRequest = Resources.LoadAsync( entry.Path, typeof( T ) );
			}
			return resourceRequest;
		}

		public virtual void Unload()
		{
			if ( cachedObject != null )
			{
				Resources.UnloadAsset( cachedObject );
			}
			cachedObject = null;
			resourceRequest = null;
		}

		public override string ToString()
		{
			return GetType().Name + " " + guid;
		}
	}
}
