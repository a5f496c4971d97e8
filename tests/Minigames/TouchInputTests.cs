/*
 * Drives the touch controller with pointer events through an EventSystem and checks swipe
 * direction, pointer counting and drag positions, then the angle measurer that turn-counting games
 * read.
 */
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Minigames.Generic;
using Pelsara.Jalribex.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The minigames' touch surface takes the pointer as the EventSystem delivers it.
	/// </summary>
	[Collection( "Engine" )]
	public class TouchInputTests
	{
		private static TouchController NewTouchSurface()
		{
			// The engine loop is reset and an EventSystem added before the surface is made, so
			// each test starts from a fresh loop with pointer delivery in place.
			EngineLoop.Reset();
			new GameObject( "EventSystem" ).AddComponent<EventSystem>();
			return new GameObject( "Touch" ).AddComponent<TouchController>();
		}

		[Fact]
		public void ReleaseFarFromThePressIsASwipeAlongItsLongerAxis()
		{
			TouchController touch = NewTouchSurface();
			var upDown = new List<SwipeDirection>();
			var leftRight = new List<SwipeDirection>();
			touch.OnSwipeUpDownEvent += ( data, direction ) => upDown.Add( direction );
			touch.OnSwipeLeftRightEvent += ( data, direction ) => leftRight.Add( direction );

			// 300,400 to 320,200 moves 20 across and 200 down, so one Down swipe is raised; the
			// next drag, 200 left and 20 down, gives Left; the last, 10 each way, gives no swipe
			// at all.
			PointerInput.Drag( touch.gameObject, new Vector2( 300, 400 ), new Vector2( 320, 200 ), 5 );
			PointerInput.Drag( touch.gameObject, new Vector2( 300, 400 ), new Vector2( 100, 380 ), 5 );
			PointerInput.Drag( touch.gameObject, new Vector2( 300, 400 ), new Vector2( 310, 410 ), 5 );

			Assert.Equal( new[] { SwipeDirection.Down }, upDown );
			Assert.Equal( new[] { SwipeDirection.Left }, leftRight );
		}

		[Fact]
		public void FingerIsCountedWhileDownAndFollowedAsItMoves()
		{
			TouchController touch = NewTouchSurface();
			var drags = new List<Vector2>();
			touch.OnDragEvent += data => drags.Add( data.position );

			PointerEventData press = PointerInput.Press( touch.gameObject, new Vector2( 10, 10 ) );
			PointerInput.Move( press, new Vector2( 60, 10 ) );

			// While pressed the finger is counted and GetPosition(0) follows the latest move; the
			// drag event fires once, with the moved-to point.
			Assert.Equal( 1, touch.TouchCount );
			Assert.Equal( new Vector2( 60, 10 ), touch.GetPosition( 0 ) );
			Assert.Equal( new[] { new Vector2( 60, 10 ) }, drags );

			PointerInput.Release( press );
			Assert.Equal( 0, touch.TouchCount );
		}

		[Fact]
		public void TurnIsMeasuredAcrossTheHalfTurnBoundary()
		{
			// Whisking and pasta making count turns from these angles; 170 to -170 degrees is a 20
			// degree turn, not 340 back.
			var measurer = new AngularMeasurer( Vector2.zero );
			measurer.AddPoint( new Vector2( Mathf.Cos( 170 * Mathf.Deg2Rad ), Mathf.Sin( 170 * Mathf.Deg2Rad ) ) );
			Assert.Equal( 0f, measurer.GetAngle() );

			measurer.AddPoint( new Vector2( Mathf.Cos( -170 * Mathf.Deg2Rad ), Mathf.Sin( -170 * Mathf.Deg2Rad ) ) );
			Assert.Equal( 20f, measurer.GetAngle(), 3 );

			// GetAngle gives the turn since the previous point, not a running total: 175 after
			// -170 (that is 190) is -15, where a total would be 5.
			measurer.AddPoint( new Vector2( Mathf.Cos( 175 * Mathf.Deg2Rad ), Mathf.Sin( 175 * Mathf.Deg2Rad ) ) );
			Assert.Equal( -15f, measurer.GetAngle(), 3 );
		}
	}
}
