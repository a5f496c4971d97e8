/*
 * Each test gets a fresh instance, so the constructor boots the game every time and takes the
 * scene's FloaterService and its "Floaters" container. One test adds a performance floater at the
 * centre and runs the engine loop until it has risen and then gone inactive. The other starts the
 * finished-floater routine and checks that it ends only after a set stretch of run time.
 */
using Jalribex.Tests.Start;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.UI.Floaters;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>The minigames' feedback floaters, from the scene's FloaterService and its prefabs.</summary>
	[Collection( "Engine" )]
	public class FloaterTests
	{
		private readonly FloaterService service;
		private readonly Transform container;

		public FloaterTests()
		{
			Host.Scene scene = TestGame.Boot();
			service = ServiceLocator.Instance.GetService<FloaterService>();
			container = scene.UI.transform.Find( "Floaters" );
		}

		[Fact]
		public void APerformanceFloaterRisesOverTheCentreAndGoesBackToThePool()
		{
			service.AddFloaterCenter( PlayerPerformance.Perfect.GetFloaterType() );
			Floater floater = container.GetComponentInChildren<Floater>();

			Assert.StartsWith( "PerfectTextFloater", floater.name );
			Assert.Same( FloaterType.PerfectText, floater.Type );
			// The floater starts at the container's height, compared to one decimal place.
			Assert.Equal( container.position.y, floater.transform.position.y, 1 );

			EngineLoop.RunFor( 0.5f, 0.05f );
			// After 0.5 seconds in 0.05-second steps, it sits above its start.
			Assert.True( floater.transform.position.y > container.position.y );
			EngineLoop.RunFor( 0.6f, 0.05f );
			// After 1.1 seconds in total, its object is inactive.
			Assert.False( floater.gameObject.activeSelf );
		}

		[Fact]
		public void TheFinishedFloaterIsWaitedFor()
		{
			Routine routine = Routine.Start( service.ShowFinishedFloaterAndWait() );
			Assert.False( routine.Ended );
			EngineLoop.RunFor( 0.5f, 0.05f );
			Assert.False( routine.Ended );
			// The routine ends somewhere between 0.5 and 1.2 seconds of run time.
			EngineLoop.RunFor( 0.7f, 0.05f );
			Assert.True( routine.Ended );
		}
	}
}
