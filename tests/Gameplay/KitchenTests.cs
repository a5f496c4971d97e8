/*
 * Checks the booted kitchen's single-tray oven with a PersistentTimer. Adding a dish fills the
 * tray and starts the countdown text. Forcing the timer to zero swaps the raw object for the baked
 * one, and removing the dish moves it onto a plate and frees the tray. A full oven returns null
 * both for a second dish and for removing a dish it does not hold.
 */
using System;
using Jalribex.Tests.Start;
using Pelsara.Jalribex.Gameplay.Kitchen.Oven;
using Pelsara.Jalribex.Timers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class KitchenTests
	{
		/// <summary>The booted kitchen's oven (one tray) and the text of its timer.</summary>
		private static Oven SceneOven( out Text timerText )
		{
			Host.Scene scene = TestGame.Boot();
			Oven oven = scene.Kitchen.transform.Find( "Oven" ).GetComponent<Oven>();
			timerText = oven.transform.Find( "Timer/Text" ).GetComponent<Text>();
			return oven;
		}

		[Fact]
		public void ADishPutInTheOvenIsReadyAfterItsTimeAndTakenOut()
		{
			var oven = SceneOven( out var timerText );
			var raw = new GameObject( "RawPizza" );
			var baked = new GameObject( "BakedPizza" );
			var timer = new PersistentTimer( TimeSpan.FromMinutes( 5 ) );

			Assert.NotNull( oven.AddDish( raw, baked, timer ) );
			EngineLoop.RunFor( 2f, 0.1f );
			Assert.False( oven.IsTrayAvailable );
			Assert.True( raw.activeSelf );
			Assert.False( baked.activeSelf );
			// After 2 s of a five-minute timer, about 4:58 remains. Checking only the "4:5" prefix
			// allows for rounding in the display.
			Assert.StartsWith( "4:5", timerText.text );

			timer.SetRemainingTime( 0 );
			EngineLoop.Frames( 2, 0.1f );
			Assert.True( baked.activeSelf );
			// Unity overloads == so a destroyed object compares equal to null, which shows the raw
			// dish was destroyed.
			Assert.True( raw == null );

			var plate = new GameObject( "Plate" ).transform;
			Assert.NotNull( oven.RemoveDish( baked, plate ) );
			// Three seconds let the move onto the plate finish before the parent and position are
			// checked.
			EngineLoop.RunFor( 3f, 0.1f );
			Assert.True( oven.IsTrayAvailable );
			Assert.False( oven.AnyTrayOccupied );
			Assert.Same( plate, baked.transform.parent );
			Assert.Equal( plate.position, baked.transform.position );
		}

		[Fact]
		public void AFullOvenTakesNoMoreDishes()
		{
			var oven = SceneOven( out var timerText );
			oven.AddDish( new GameObject( "Raw" ), new GameObject( "Baked" ), new PersistentTimer( TimeSpan.FromMinutes( 5 ) ) );

			var second = new GameObject( "SecondRaw" );
			Assert.Null( oven.AddDish( second, new GameObject( "SecondBaked" ), new PersistentTimer( TimeSpan.FromMinutes( 1 ) ) ) );
			// A dish that was never added cannot be removed, and the call returns null.
			Assert.Null( oven.RemoveDish( second, new GameObject( "Plate" ).transform ) );
			Assert.False( oven.IsTrayAvailable );
		}
	}
}
