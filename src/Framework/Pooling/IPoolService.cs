using UnityEngine;

namespace Pelsara.Framework.Pooling
{
	/// <summary>
	/// Define a pool service.
	/// </summary>
	public interface IPoolService
	{
		/// <summary>
		/// Creates count instances of prefab ahead of use, so later Activate calls can reuse them.
		/// </summary>
		void PreLoad( GameObject prefab, int count );
		
		// ** Pool preparation **

		/// <summary>
		/// Activates a PoolItem in a default pool managed by the
		/// pool-service based on the prefab.
		/// </summary>
		/// <param name="prefab">Prefab.</param>
		PoolItem Activate( GameObject prefab, Vector3 position, Quaternion rotation );

		/// <summary>
		/// Activates a PoolItem in a default pool managed by the
		/// pool-service based on the prefab.
		/// </summary>
		/// <typeparam name="T">The expected PoolItem type to activate.</typeparam>
		/// <param name="prefab">Prefab.</param>
		T Activate<T>( GameObject prefab, Vector3 position, Quaternion rotation ) where T : PoolItem;

		/// <summary>
		/// Activates a PoolItem in a default pool managed by the
		/// pool-service based on the prefab.
		/// </summary>
		/// <param name="prefab">Prefab.</param>
		PoolItem Activate( GameObject prefab );

		/// <summary>
		/// Activates a PoolItem in a default pool managed by the
		/// pool-service based on the prefab.
		/// </summary>
		/// <typeparam name="T">The expected PoolItem type to activate.</typeparam>
		/// <param name="prefab">Prefab.</param>
		T Activate<T>( GameObject prefab ) where T : PoolItem;

		/// <summary>
		/// Gets a PoolItem through the default pool managed by the pool-service based on the prefab,
		/// and deactivates the pool item immediately.
		/// </summary>
		/// <param name="prefab">Prefab.</param>
		PoolItem GetPreparedItem( GameObject prefab );

		/// <summary>
		/// Gets a PoolItem through the default pool managed by the pool-service based on the prefab,
		/// and deactivates the pool item immediately.
		/// </summary>
		/// <param name="prefab">Prefab.</param>
		T GetPreparedItem<T>( GameObject prefab ) where T : PoolItem;

		// ** Named pools **

		bool ExistsPool( string poolName );
		
		/// <summary>
		/// Registers gameObject as the source of the pool called poolName; the name-based overloads
		/// below look pools up by this name.
		/// </summary>
		void CreatePool( string poolName, GameObject gameObject );

		/// <summary>
		/// Activates a PoolItem in a pool managed by the pool-service by its name.
		/// </summary>
		/// <param name="poolName">The name of the pool to activate the PoolItem from.</param>
		PoolItem Activate( string poolName, Vector3 position, Quaternion rotation );

		/// <summary>
		/// Activates a PoolItem in a pool managed by the pool-service by its name.
		/// </summary>
		/// <typeparam name="T">The expected PoolItem type to activate.</typeparam>
		/// <param name="poolName">The name of the pool to activate the PoolItem from.</param>
		T Activate<T>( string poolName, Vector3 position, Quaternion rotation ) where T : PoolItem;

		/// <summary>
		/// Activates a PoolItem in a pool managed by the pool-service by its name.
		/// </summary>
		/// <param name="poolName">The name of the pool to activate the PoolItem from.</param>
		PoolItem Activate( string poolName );

		/// <summary>
		/// Activates a PoolItem in a pool managed by the pool-service by its name.
		/// </summary>
		/// <typeparam name="T">The expected PoolItem type to activate.</typeparam>
		/// <param name="poolName">The name of the pool to activate the PoolItem from.</param>
		T Activate<T>( string poolName ) where T : PoolItem;

		/// <summary>
		/// Gets a PoolItem through the default pool managed by the pool-service by its name,
		/// and deactivates the pool item immediately.
		/// </summary>
		/// <param name="poolName">The name of the pool to activate the PoolItem from.</param>
		PoolItem GetPreparedItem( string poolName );

		/// <summary>
		/// Gets a PoolItem through the default pool managed by the pool-service by its name,
		/// and deactivates the pool item immediately.
		/// </summary>
		/// <param name="poolName">The name of the pool to activate the PoolItem from.</param>
		T GetPreparedItem<T>( string poolName ) where T : PoolItem;
	}
}
