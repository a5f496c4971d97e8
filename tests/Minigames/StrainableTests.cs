/*
 * Builds a strainable food with one animator and one particle flow, then checks that adding
 * contents starts both, that progress sets the flow's rate through the emission curve, and that
 * despawning stops both.
 */
using Jalribex.Tests.Gameplay;
using Pelsara.Jalribex.Gameplay.Minigames.Straining;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The strained food's flow: it starts with the contents, follows the minigame's progress and stops when the pool takes it back.
	/// </summary>
	[Collection( "Engine" )]
	public class StrainableTests
	{
		[Fact]
		public void FlowFollowsProgressAndStopsOnDespawn()
		{
			EngineLoop.Reset();
			var food = new GameObject( "Strainable" );
			var animator = food.AddComponent<Animator>();
			var flow = new GameObject( "Flow" ).AddComponent<ParticleSystem>();
			// Off on awake, so any playing seen below was started by the strainable.
			flow.playOnAwake = false;
			flow.transform.SetParent( food.transform, false );
			var strainable = food.AddComponent<Strainable>()
				.Set( "strainingAnimator", animator )
				.Set( "particleSystems", new[] { flow } )
				.Set( "particleEmissionCurve", AnimationCurve.Linear( 0f, 0f, 1f, 20f ) );

			// Checked with no frame run, so the flow must start before the coroutine's first
			// yield.
			strainable.StartCoroutine( strainable.AddContentsEnumerator() );
			Assert.True( flow.isPlaying );
			Assert.True( animator.GetBool( "Active" ) );

			strainable.SetProgress( 0.5f );
			// The curve rises linearly from 0 to 20, so progress 0.5 gives 10 per second.
			Assert.Equal( 10f, flow.emission.rateOverTime.constant, 3 );

			strainable.OnDespawn();
			Assert.False( flow.isPlaying );
			Assert.False( animator.GetBool( "Active" ) );
		}
	}
}
