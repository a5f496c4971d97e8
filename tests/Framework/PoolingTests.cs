/*
 * Covers pooling. SimplePool reuses a despawned object and calls its IOnSpawn and IOnDespawn
 * hooks. A timed spawn despawns itself after its lifetime unless it was despawned and spawned
 * again in the meantime. PoolService hands back a deactivated item whether it is asked for by pool
 * name or by prefab.
 */
using Pelsara.Framework.Pooling;
using Pelsara.Pooling;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Framework
{
	/// <summary>
	/// Counts the pool hooks, so a test can tell a reused instance by its counts.
	/// </summary>
	public class SpawnRecorder : MonoBehaviour, IOnSpawn, IOnDespawn
	{
		public int Spawns;
		public int Despawns;

		public void OnSpawn() { Spawns++; }
		public void OnDespawn() { Despawns++; }
	}

	[Collection( "Engine" )]
	public class PoolingTests
	{
		public PoolingTests()
		{
			EngineLoop.Reset();
		}

		[Fact]
		public void ADespawnedObjectIsTheOneSpawnedAgain()
		{
			GameObject prefab = new GameObject( "Icon" );
			prefab.AddComponent<SpawnRecorder>();
			Transform parent = new GameObject( "List" ).transform;

			SpawnRecorder first = SimplePool.Spawn( prefab.GetComponent<SpawnRecorder>(), parent );
			Assert.Same( parent, first.transform.parent );
			SimplePool.Despawn( first );
			Assert.False( first.gameObject.activeSelf );

			SpawnRecorder second = SimplePool.Spawn( prefab.GetComponent<SpawnRecorder>(), parent );
			Assert.Same( first, second );
			Assert.True( second.gameObject.activeSelf );
			// Two spawns and one despawn recorded on the same instance show that it was reused,
			// not copied.
			Assert.Equal( 2, second.Spawns );
			Assert.Equal( 1, second.Despawns );

			// A second copy is needed while the first is in use.
			Assert.NotSame( second.gameObject, SimplePool.Spawn( prefab ) );
		}

		[Fact]
		public void ATimedSpawnGoesBackToThePoolUnlessReusedMeanwhile()
		{
			GameObject prefab = new GameObject( "Cloud" );
			GameObject cloud = SimplePool.Spawn( prefab, Vector3.zero, Quaternion.identity, 1f );
			EngineLoop.RunFor( 1.5f, 0.1f );
			Assert.False( cloud.activeSelf );

			GameObject again = SimplePool.Spawn( prefab, Vector3.zero, Quaternion.identity, 1f );
			Assert.Same( cloud, again );
			SimplePool.Despawn( again );
			// A manual despawn cancels the earlier one-second timer, so after running time past it
			// the cloud stays active.
			Assert.Same( cloud, SimplePool.Spawn( prefab ) );
			EngineLoop.RunFor( 1.5f, 0.1f );
			Assert.True( cloud.activeSelf );
		}

		[Fact]
		public void APoolItemGivenBackIsReusedByThePoolService()
		{
			PoolService service = new GameObject( "Pools" ).AddComponent<PoolService>();
			GameObject prefab = new GameObject( "Coin" );
			service.CreatePool( "coins", prefab );

			PoolItem item = service.Activate( "coins" );
			item.Deactivate();

			Assert.True( service.ExistsPool( "coins" ) );
			Assert.Same( item, service.Activate( prefab ) );
		}
	}
}
