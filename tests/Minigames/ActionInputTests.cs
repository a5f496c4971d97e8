using Jalribex.Tests.Gameplay;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Kneading;
using Pelsara.Jalribex.Gameplay.Minigames.Rolling;
using Pelsara.Jalribex.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The actions the minigames rate: swipes along an arrow (peeling, rolling, wrapping) and taps
	/// on knead targets, delivered as the EventSystem does.
	/// </summary>
	[Collection( "Engine" )]
	public class ActionInputTests
	{
		private static SwipeArrowController NewArrows( out TouchController touch )
		{
			EngineLoop.Reset();
			new GameObject( "EventSystem" ).AddComponent<EventSystem>();
			touch = new GameObject( "Touch" ).AddComponent<TouchController>();

			var arrowObject = new GameObject( "SwipeArrow" );
			var arrowImage = new GameObject( "Arrow" ).AddComponent<Image>();
			var fillImage = new GameObject( "Fill" ).AddComponent<Image>();
			arrowImage.transform.SetParent( arrowObject.transform );
			fillImage.transform.SetParent( arrowObject.transform );
			var arrowPrefab = arrowObject.AddComponent<SwipeArrowGUI>().Set( "arrowImage", arrowImage ).Set( "fillImage", fillImage );
			arrowObject.SetActive( false );

			var arrows = new GameObject( "Arrows" ).AddComponent<SwipeArrowController>()
				.Set( "swipeArrowPrefab", arrowPrefab )
				.Set( "touchController", touch );
			arrows.Initialize( new GameObject( "ArrowParent" ).transform );
			return arrows;
		}

		[Fact]
		public void SwipeAlongTheArrowSoonIsPerfectAndTheArrowRunsOutUnswiped()
		{
			SwipeArrowController arrows = NewArrows( out TouchController touch );

			arrows.ShowSwipeArrow( 2f, SwipeArrowDirection.Down.GetAngleFromSwipeDirection() );
			EngineLoop.Frames( 5, 0.1f );
			PointerInput.Drag( touch.gameObject, new Vector2( 300, 400 ), new Vector2( 310, 200 ), 4 );

			Assert.True( arrows.UserHasSwiped );
			Assert.True( arrows.DoesSwipeAngleMatchSwipeArrow( 30 ) );
			Assert.Equal( PlayerPerformance.Perfect, arrows.CurrentSwipeArrow.GetPerformance() );

			arrows.ClearUserHasSwiped();
			PointerInput.Drag( touch.gameObject, new Vector2( 300, 400 ), new Vector2( 500, 400 ), 4 );
			Assert.False( arrows.DoesSwipeAngleMatchSwipeArrow( 30 ) );

			EngineLoop.Frames( 10, 0.1f );
			Assert.Equal( PlayerPerformance.Great, arrows.CurrentSwipeArrow.GetPerformance() );

			EngineLoop.Frames( 15, 0.1f );
			Assert.Null( arrows.CurrentSwipeArrow );
		}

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
