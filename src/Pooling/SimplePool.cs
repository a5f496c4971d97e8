using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Pooling
{
	/// <summary>
	/// Keeps the copies of each prefab that were given back, and hands them out again before it
	/// makes new ones. A copy that is despawned and spawned again is the same object. Pooled objects
	/// get IOnSpawn when handed out, IOnDespawn when given back and IOnPool once inactive in the
	/// pool. Despawning an object that no pool made destroys it.
	/// </summary>
	public static class SimplePool
	{
		private static readonly Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();
		// Every copy the pool made, with the prefab it came from.
		private static readonly Dictionary<GameObject, GameObject> prefabOfInstance = new Dictionary<GameObject, GameObject>();
		// Counts the spawns of each copy, so a timed despawn leaves a copy alone once it is reused.
		private static readonly Dictionary<GameObject, int> spawnCount = new Dictionary<GameObject, int>();
		private static readonly Dictionary<Type, IPoolController> poolControllers = new Dictionary<Type, IPoolController>();
		private static PoolRoot root;

		/// <summary>
		/// Holds the inactive copies, so they outlive the parent they were spawned under, and runs
		/// the timed despawns.
		/// </summary>
		private class PoolRoot : MonoBehaviour
		{
		}

		private static PoolRoot Root
		{
			get
			{
				if ( root == null )
				{
					GameObject rootObject = new GameObject( "SimplePool" );
					UnityEngine.Object.DontDestroyOnLoad( rootObject );
					root = rootObject.AddComponent<PoolRoot>();
				}
				return root;
			}
		}

		public static void RegisterPoolController<TEnum>( IPoolController controller ) where TEnum : struct, IConvertible
		{
			poolControllers[typeof( TEnum )] = controller;
		}

		public static void UnregisterPoolController<TEnum>() where TEnum : struct, IConvertible
		{
			poolControllers.Remove( typeof( TEnum ) );
		}

		/// <summary>
		/// Makes copies of the prefab until its pool holds at least amount of them.
		/// </summary>
		public static void AddObjectsToPool( GameObject prefab, int amount )
		{
			Stack<GameObject> pool = GetPool( prefab );
			while ( pool.Count < amount )
			{
				GameObject instance = CreateInstance( prefab );
				PutInPool( instance, pool );
			}
		}

		/// <summary>
		/// Destroys the inactive copies of the prefab; copies still in use are destroyed when they
		/// are despawned.
		/// </summary>
		public static void ClearPool( GameObject prefab )
		{
			Stack<GameObject> pool;
			if ( prefab == null || !pools.TryGetValue( prefab, out pool ) )
			{
				return;
			}
			pools.Remove( prefab );
			foreach ( GameObject instance in pool )
			{
				Forget( instance );
				if ( instance != null )
				{
					UnityEngine.Object.Destroy( instance );
				}
			}
		}

		public static GameObject Spawn( GameObject prefab )
		{
			GameObject instance = Take( prefab );
			instance.transform.SetParent( null, false );
			instance.transform.localPosition = prefab.transform.localPosition;
			instance.transform.localRotation = prefab.transform.localRotation;
			instance.transform.localScale = prefab.transform.localScale;
			return Activate( instance );
		}

		/// <summary>
		/// Parents the copy with its local position, rotation and scale set to the prefab's, as
		/// Instantiate under a parent does.
		/// </summary>
		public static GameObject Spawn( GameObject prefab, Transform parent )
		{
			GameObject instance = Take( prefab );
			instance.transform.SetParent( parent, false );
			instance.transform.localPosition = prefab.transform.localPosition;
			instance.transform.localRotation = prefab.transform.localRotation;
			instance.transform.localScale = prefab.transform.localScale;
			return Activate( instance );
		}

		public static GameObject Spawn( GameObject prefab, Vector3 position, Quaternion rotation )
		{
			GameObject instance = Take( prefab );
			instance.transform.SetParent( null, false );
			instance.transform.localScale = prefab.transform.localScale;
			instance.transform.position = position;
			instance.transform.rotation = rotation;
			return Activate( instance );
		}

		/// <summary>
		/// Despawns the copy after despawnAfterSeconds, unless it was despawned and spawned again
		/// in the meantime.
		/// </summary>
		public static GameObject Spawn( GameObject prefab, Vector3 position, Quaternion rotation, float despawnAfterSeconds )
		{
			GameObject instance = Spawn( prefab, position, rotation );
			Root.StartCoroutine( DespawnLater( instance, spawnCount[instance], despawnAfterSeconds ) );
			return instance;
		}

		public static T Spawn<T>( T prefab ) where T : Component
		{
			return Spawn( prefab.gameObject ).GetComponent<T>();
		}

		public static T Spawn<T>( T prefab, Transform parent ) where T : Component
		{
			return Spawn( prefab.gameObject, parent ).GetComponent<T>();
		}

		public static T Spawn<T>( T prefab, Vector3 position, Quaternion rotation ) where T : Component
		{
			return Spawn( prefab.gameObject, position, rotation ).GetComponent<T>();
		}

		public static void Despawn<T>( T component ) where T : Component
		{
			if ( component != null )
			{
				Despawn( component.gameObject );
			}
		}

		public static void Despawn( GameObject instance )
		{
			if ( instance == null )
			{
				return;
			}

			GameObject prefab;
			Stack<GameObject> pool;
			if ( !prefabOfInstance.TryGetValue( instance, out prefab ) || !pools.TryGetValue( prefab, out pool ) )
			{
				// Not made by a pool, or its pool was cleared.
				Forget( instance );
				UnityEngine.Object.Destroy( instance );
				return;
			}

			if ( pool.Contains( instance ) )
			{
				return;
			}

			foreach ( IOnDespawn listener in instance.GetComponentsInChildren<IOnDespawn>( true ) )
			{
				listener.OnDespawn();
			}
			PutInPool( instance, pool );
		}

		private static Stack<GameObject> GetPool( GameObject prefab )
		{
			Stack<GameObject> pool;
			if ( !pools.TryGetValue( prefab, out pool ) )
			{
				pool = new Stack<GameObject>();
				pools.Add( prefab, pool );
			}
			return pool;
		}

		private static GameObject CreateInstance( GameObject prefab )
		{
			GameObject instance = UnityEngine.Object.Instantiate( prefab );
			instance.name = prefab.name;
			prefabOfInstance[instance] = prefab;
			spawnCount[instance] = 0;
			return instance;
		}

		/// <summary>
		/// An inactive copy from the pool, or a new one; copies destroyed while in the pool are
		/// skipped.
		/// </summary>
		private static GameObject Take( GameObject prefab )
		{
			Stack<GameObject> pool = GetPool( prefab );
			while ( pool.Count > 0 )
			{
				GameObject pooled = pool.Pop();
				if ( pooled != null )
				{
					return pooled;
				}
				Forget( pooled );
			}
			return CreateInstance( prefab );
		}

		private static GameObject Activate( GameObject instance )
		{
			spawnCount[instance]++;
			instance.SetActive( true );
			foreach ( IOnSpawn listener in instance.GetComponentsInChildren<IOnSpawn>( true ) )
			{
				listener.OnSpawn();
			}
			return instance;
		}

		private static void PutInPool( GameObject instance, Stack<GameObject> pool )
		{
			instance.SetActive( false );
			instance.transform.SetParent( Root.transform, false );
			pool.Push( instance );
			foreach ( IOnPool listener in instance.GetComponentsInChildren<IOnPool>( true ) )
			{
				listener.OnPool();
			}
		}

		private static void Forget( GameObject instance )
		{
			prefabOfInstance.Remove( instance );
			spawnCount.Remove( instance );
		}

		private static IEnumerator DespawnLater( GameObject instance, int spawnNumber, float seconds )
		{
			yield return new WaitForSeconds( seconds );
			int current;
			if ( instance != null && spawnCount.TryGetValue( instance, out current ) && current == spawnNumber && instance.activeSelf )
			{
				Despawn( instance );
			}
		}
	}
}
