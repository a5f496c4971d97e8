/*
 * GameObject resource whose reference count is shared per GUID across all instances through a
 * static dictionary. Each Load raises the count and each Unload lowers it. The prefab's pool is
 * cleared and the cache released only once the count reaches zero while loaded.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Framework.ResourceAssets.Types
{
	[Serializable]
	public class ResourcePooledGameObject : ResourceGameObject, ILoadable
	{
		/// <summary>
		/// Static, so every field with the same GUID shares one count.
		/// </summary>
		private static Dictionary<string, int> referenceCounts = new Dictionary<string, int>();
		private const int MAX_REFERENCE_COUNT = 15;

		public override void Load()
		{
			if ( string.IsNullOrEmpty( guid ) )
			{
				return;
			}

			if ( !IsValid )
			{
				Debug.LogWarning( "Tried to load invalid resource " + this );
				return;
			}
			
			base.Load();
			// Incremented after loading: two loads followed by one unload leave the count at 1,
			// and the prefab stays cached.
			ReferenceCount++;
		}

		public override void Unload()
		{
			if ( string.IsNullOrEmpty( guid ) )
			{
				return;
			}

			if ( !IsValid )
			{
				return;
			}
			
			ReferenceCount--;
			if ( ReferenceCount <= 0 && IsLoaded )
			{
				SimplePool.ClearPool( (GameObject)(object)cachedObject );
				base.Unload();
			}
		}

		public int ReferenceCount
		{
			get
			{
				if ( referenceCounts.TryGetValue( guid, out int value ) )
				{
					return value;
				}
				return 0;
			}
			set
			{
				referenceCounts[guid] = value;
			}
		}

		/// <summary>
		/// Reports an empty GUID as loaded, consistent with Load, which skips such fields.
		/// </summary>
		bool ILoadable.IsLoaded => string.IsNullOrEmpty( guid ) || IsLoaded;
	}
}
