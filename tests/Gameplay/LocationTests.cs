using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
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
	}
}
