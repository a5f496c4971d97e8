using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Kneading;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The actions the minigames rate: taps on knead targets, delivered as the EventSystem does
	/// (the swipes along an arrow are played in ActiveMinigameRunTests).
	/// </summary>
	[Collection( "Engine" )]
	public class ActionInputTests
	{
		[Fact]
		public void KneadTargetTappedEarlyIsPerfectAndOneLeftAloneFails()
		{
			EngineLoop.Reset();
			new GameObject( "EventSystem" ).AddComponent<EventSystem>();
			PlayerPerformance tapped = PlayerPerformance.None;
			PlayerPerformance missed = PlayerPerformance.None;

			var early = new GameObject( "Target" ).AddComponent<KneadTarget2D>();
			var late = new GameObject( "Target" ).AddComponent<KneadTarget2D>();
			early.Show( 2f, ( target, performance ) => tapped = performance );
			late.Show( 1f, ( target, performance ) => missed = performance );

			EngineLoop.Frames( 3, 0.1f );
			PointerInput.Click( early.gameObject );
			Assert.Equal( PlayerPerformance.Perfect, tapped );
			Assert.Equal( PlayerPerformance.None, missed );

			EngineLoop.Frames( 10, 0.1f );
			Assert.Equal( PlayerPerformance.Fail, missed );
		}
	}
}
