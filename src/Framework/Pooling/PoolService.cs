/*
 * Hands out pooled objects as PoolItem components through SimplePool, either by prefab or by a
 * name that namedPools maps to a prefab. Every handout ends in ItemOf, so a caller gets a
 * component whatever the prefab carries. Each named overload looks up its prefab and passes the
 * call to the prefab overload of the same shape. GetPreparedItem hands an object out inactive, so
 * the caller can set it up before showing it.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Framework.Pooling
{
	/// <summary>
	/// The pool service: hands out PoolItems through SimplePool's pools, by prefab or by the name
	/// a pool was created under. A prefab without a PoolItem gets one on its first copy. Registers
	/// itself as IPoolService when it wakes.
	/// </summary>
	public class PoolService : MonoBehaviour, IPoolService
	{
		/// <summary>
		/// Maps a pool name to its prefab. CreatePool under a name already used replaces that
		/// prefab, and nothing here removes an entry.
		/// </summary>
		private readonly Dictionary<string, GameObject> namedPools = new Dictionary<string, GameObject>();

		private void Awake()
		{
			// The service can be found through ServiceLocator only after this object has woken.
			ServiceLocator.Instance.RegisterInstance<IPoolService>( this );
		}

		public void PreLoad( GameObject prefab, int count )
		{
			SimplePool.AddObjectsToPool( prefab, count );
		}

		public PoolItem Activate( GameObject prefab, Vector3 position, Quaternion rotation )
		{
			return ItemOf( SimplePool.Spawn( prefab, position, rotation ) );
		}

		/// <summary>
		/// The generic forms cast with as, so they return null instead of throwing when the
		/// instance's PoolItem is not a T.
		/// </summary>
		public T Activate<T>( GameObject prefab, Vector3 position, Quaternion rotation ) where T : PoolItem
		{
			return Activate( prefab, position, rotation ) as T;
		}

		public PoolItem Activate( GameObject prefab )
		{
			return ItemOf( SimplePool.Spawn( prefab ) );
		}

		public T Activate<T>( GameObject prefab ) where T : PoolItem
		{
			return Activate( prefab ) as T;
		}

		/// <summary>
		/// Takes an object out just as Activate does, then deactivates it, so it stays hidden until
		/// the caller calls SetActive(true). It still counts as handed out until Deactivate.
		/// </summary>
		public PoolItem GetPreparedItem( GameObject prefab )
		{
			PoolItem item = Activate( prefab );
			item.gameObject.SetActive( false );
			return item;
		}

		public T GetPreparedItem<T>( GameObject prefab ) where T : PoolItem
		{
			return GetPreparedItem( prefab ) as T;
		}

		public bool ExistsPool( string poolName )
		{
			return namedPools.ContainsKey( poolName );
		}

		public void CreatePool( string poolName, GameObject gameObject )
		{
			namedPools[poolName] = gameObject;
		}

		/// <summary>
		/// An unregistered name throws KeyNotFoundException from the dictionary, so check
		/// ExistsPool first when the name may be unknown.
		/// </summary>
		public PoolItem Activate( string poolName, Vector3 position, Quaternion rotation )
		{
			return Activate( namedPools[poolName], position, rotation );
		}

		public T Activate<T>( string poolName, Vector3 position, Quaternion rotation ) where T : PoolItem
		{
			return Activate<T>( namedPools[poolName], position, rotation );
		}

		public PoolItem Activate( string poolName )
		{
			return Activate( namedPools[poolName] );
		}

		public T Activate<T>( string poolName ) where T : PoolItem
		{
			return Activate<T>( namedPools[poolName] );
		}

		public PoolItem GetPreparedItem( string poolName )
		{
			return GetPreparedItem( namedPools[poolName] );
		}

		public T GetPreparedItem<T>( string poolName ) where T : PoolItem
		{
			return GetPreparedItem<T>( namedPools[poolName] );
		}

		private static PoolItem ItemOf( GameObject instance )
		{
			// GetComponent returns the first PoolItem on the object, which may be a subclass, and
			// the generic overloads rely on that.
			PoolItem item = instance.GetComponent<PoolItem>();
			if ( item == null )
			{
				item = instance.AddComponent<PoolItem>();
			}
			return item;
		}
	}
}
