/*
 * Checks that static ID objects resolve to objects in the booted kitchen scene. Each section
 * overview id maps to its "Camera" + name child, and the dinner party ids map to the table visuals
 * and light. One close-up id resolves to null. A button id finds its object and raises its click
 * event when a Host.Device tap command targets it by path.
 */
using Jalribex.Tests.Start;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.Locations.Camera.SectionOverview;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class LocationTests
	{
		[Fact]
		public void TheKitchensSpotsAndCameraPositionsAreResolvedByTheirIDs()
		{
			Host.Scene scene = TestGame.Boot();

			foreach( SectionOverviewID id in SectionOverviewID.Values )
				Assert.Same( scene.Kitchen.transform.Find( "Camera" + id.name ).GetComponent<CameraPositionComponent>(), id.CameraPosition );
			Assert.Same( scene.Kitchen.transform.Find( "TableVisuals" ).GetComponent<Pelsara.Jalribex.TableVisuals.TableVisualsController>(), LocationID.DinnerPartyLocationIDs.Visuals.Get<Pelsara.Jalribex.TableVisuals.TableVisualsController>() );
			Assert.Same( scene.Kitchen.transform.Find( "TableLight" ), LocationID.DinnerPartyLocationIDs.Light.Transform );
			// This close-up id resolves to null in this scene.
			Assert.Null( CameraID.SectionCloseUpIDs.Sink.CameraPosition );
		}

		[Fact]
		public void AKitchenButtonIsFoundByItsIDAndTellsItsListenersOfATap()
		{
			Host.Scene scene = TestGame.Boot();
			GameObject inventory = scene.Kitchen.transform.Find( "ButtonInventory" ).gameObject;
			int clicks = 0;

			EnvironmentButtonID.Inventory.Button.OnClickedEvent += () => clicks++;
			// The device writes its output to a throwaway StringWriter and taps by the object's
			// scene path.
			new Host.Device( new System.IO.StringWriter() ).Execute( "tap Game/Kitchen/ButtonInventory" );

			Assert.Same( inventory, EnvironmentButtonID.Inventory.GameObject );
			Assert.Equal( 1, clicks );
		}
	}
}
