/*
 * Callbacks for pooled objects, one per pool event: spawn, despawn and pool.
 */
namespace Pelsara.Pooling
{
	public interface IOnSpawn
	{
		void OnSpawn();
	}

	public interface IOnDespawn
	{
		void OnDespawn();
	}

	public interface IOnPool
	{
		void OnPool();
	}
}
