/*
 * Tests that a behaviour marked with DependsOn gets OnDependenciesReady exactly once, and only
 * after both the singleton and the service it names exist.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Timers;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Data
{
	[Collection( "Engine" )]
	public class DependsOnTests
	{
		public class Kitchen : SingletonBehaviour<Kitchen>
		{
		}

		[DependsOn( typeof( Kitchen ) )]
		[DependsOn( typeof( PersistentTimerService ) )]
		public class Chef : DependingBehaviour
		{
			public int readyCount;

			protected override void OnDependenciesReady()
			{
				readyCount++;
			}
		}

		[Fact]
		public void BehaviourGetsReadyOnceItsSingletonAndServiceExist()
		{
			EngineLoop.Reset();
			// The timer service is removed first so the chef starts with one dependency missing.
			// The removal and reset at the end leave the next test without it.
			ServiceLocator.Instance.Remove<PersistentTimerService>();
			var chef = new GameObject( "Chef" ).AddComponent<Chef>();
			EngineLoop.Frame( 0.02f );
			Assert.Equal( 0, chef.readyCount );

			var kitchen = new GameObject( "Kitchen" ).AddComponent<Kitchen>();
			Assert.Same( kitchen, Kitchen.Instance );
			// The singleton alone is not enough. Registering the service then readies the chef at
			// once, without a frame.
			Assert.Equal( 0, chef.readyCount );

			ServiceLocator.Instance.RegisterInstance( new GameObject( "Timers" ).AddComponent<PersistentTimerService>() );
			Assert.Equal( 1, chef.readyCount );

			ServiceLocator.Instance.Remove<PersistentTimerService>();
			EngineLoop.Reset();
		}
	}
}
