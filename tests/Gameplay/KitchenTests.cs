using System;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Kitchen;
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
		private static Oven BuildOven( int trayCount, out Text timerText )
		{
			var ovenObject = new GameObject( "Oven" );
			ovenObject.SetActive( false );
			var door = new GameObject( "Door" ).transform;
			door.SetParent( ovenObject.transform );
			var trays = new OvenTray[trayCount];
			for( int i = 0; i < trayCount; i++ )
			{
				trays[i] = new GameObject( "Tray" + i ).AddComponent<OvenTray>().Set( "moveTrayAudio", new AudioItemReference() );
				trays[i].transform.SetParent( ovenObject.transform );
				trays[i].PlacementTarget = new GameObject( "Placement" ).transform;
				trays[i].PlacementTarget.SetParent( trays[i].transform );
			}
			var timerObject = new GameObject( "OvenTimer" );
			timerObject.transform.SetParent( ovenObject.transform );
			timerText = timerObject.AddComponent<Text>();
			var ovenTimer = timerObject.AddComponent<OvenTimer>().Set( "timerText", timerText );
			ovenObject.AddComponent<EquipmentSlot>();
			var oven = ovenObject.AddComponent<Oven>().Set( "trays", trays ).Set( "doorPivot", door ).Set( "ovenTimer", ovenTimer )
				.Set( "openAudio", new AudioItemReference() ).Set( "closeAudio", new AudioItemReference() );
			ovenObject.SetActive( true );
			return oven;
		}

		[Fact]
		public void ADishPutInTheOvenIsReadyAfterItsTimeAndTakenOut()
		{
			EngineLoop.Reset();
			var oven = BuildOven( 1, out var timerText );
			var raw = new GameObject( "RawPizza" );
			var baked = new GameObject( "BakedPizza" );
			var timer = new PersistentTimer( TimeSpan.FromMinutes( 5 ) );

			Assert.NotNull( oven.AddDish( raw, baked, timer ) );
			EngineLoop.RunFor( 2f, 0.1f );
			Assert.False( oven.IsTrayAvailable );
			Assert.True( raw.activeSelf );
			Assert.False( baked.activeSelf );
			Assert.StartsWith( "4:5", timerText.text );

			timer.SetRemainingTime( 0 );
			EngineLoop.Frames( 2, 0.1f );
			Assert.True( baked.activeSelf );
			Assert.True( raw == null );

			var plate = new GameObject( "Plate" ).transform;
			Assert.NotNull( oven.RemoveDish( baked, plate ) );
			EngineLoop.RunFor( 3f, 0.1f );
			Assert.True( oven.IsTrayAvailable );
			Assert.False( oven.AnyTrayOccupied );
			Assert.Same( plate, baked.transform.parent );
			Assert.Equal( plate.position, baked.transform.position );
		}

		[Fact]
		public void AFullOvenTakesNoMoreDishes()
		{
			EngineLoop.Reset();
			var oven = BuildOven( 1, out var timerText );
			oven.AddDish( new GameObject( "Raw" ), new GameObject( "Baked" ), new PersistentTimer( TimeSpan.FromMinutes( 5 ) ) );

			var second = new GameObject( "SecondRaw" );
			Assert.Null( oven.AddDish( second, new GameObject( "SecondBaked" ), new PersistentTimer( TimeSpan.FromMinutes( 1 ) ) ) );
			Assert.Null( oven.RemoveDish( second, new GameObject( "Plate" ).transform ) );
			Assert.False( oven.IsTrayAvailable );
		}
	}
}
