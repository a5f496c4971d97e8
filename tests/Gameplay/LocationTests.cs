using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.UI.Environment;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Gameplay
{
	[Collection( "Engine" )]
	public class LocationTests
	{
		[Fact]
		public void SpotsAndCameraPositionsAreResolvedByTheirIDs()
		{
			EngineLoop.Reset();
			ServiceLocator.Instance.RegisterInstance( new LocatorService() );

			var dishSpawn = new GameObject( "RecipeResultDishSpawn" );
			dishSpawn.SetActive( false );
			dishSpawn.AddComponent<LocationReporter>().Set( "locationID", LocationID.RecipeResultDishSpawn );
			dishSpawn.SetActive( true );

			var stoveView = new GameObject( "StoveCloseUp" );
			stoveView.SetActive( false );
			var position = stoveView.AddComponent<CameraPositionComponent>();
			stoveView.AddComponent<LocationReporter>().Set( "locationID", CameraID.SectionCloseUpIDs.Stove ).Set( "component", position );
			stoveView.SetActive( true );

			Assert.Same( dishSpawn.transform, LocationID.RecipeResultDishSpawn.Transform );
			Assert.Same( position, CameraID.SectionCloseUpIDs.Stove.CameraPosition );
			Assert.Null( CameraID.SectionCloseUpIDs.Sink.CameraPosition );
		}

		[Fact]
		public void AnEnvironmentButtonIsFoundByItsIDAndTellsItsListenersOfAClick()
		{
			EngineLoop.Reset();
			ServiceLocator.Instance.RegisterInstance( new LocatorService() );
			var inventory = new GameObject( "InventoryButton" );
			inventory.SetActive( false );
			inventory.AddComponent<BoxCollider>();
			inventory.AddComponent<EnvironmentButton>().Set( "environmentButtonID", EnvironmentButtonID.Inventory );
			inventory.SetActive( true );
			int clicks = 0;

			EnvironmentButtonID.Inventory.Button.OnClickedEvent += () => clicks++;
			EnvironmentButtonID.Inventory.Button.OnPointerClick( null );

			Assert.Same( inventory, EnvironmentButtonID.Inventory.GameObject );
			Assert.Equal( 1, clicks );
		}
	}
}
