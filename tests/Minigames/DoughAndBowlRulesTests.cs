using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.Straining;
using Pelsara.Jalribex.Gameplay.Minigames.Whisking;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Minigames
{
	/// <summary>
	/// The rules the colander and the whisk of the booted kitchen move by, as the straining and whisking games drive them.
	/// </summary>
	[Collection( "Engine" )]
	public class DoughAndBowlRulesTests
	{
		[Fact]
		public void TheColanderPulledPastItsRangeIsHeldInItsElasticBandAndTiltsAgainstItsMotionUpToItsLimit()
		{
			Start.TestGame.Boot();
			var area = LocationID.StrainingLocationIDs.StrainingArea.Get<StrainingArea>();

			Assert.Equal( 0.05f, area.RetargetCollanderPosition( new Vector3( 0.05f, 0f, 0f ) ).x );
			// Past the range (0.098) the position follows the finger into the elastic band (to 0.15) as the finger nears the input's edge (1).
			Assert.Equal( 0.098f + 0.052f * ( 0.5f - 0.098f ) / ( 1f - 0.098f ), area.RetargetCollanderPosition( new Vector3( 0.5f, 0f, 0f ) ).x, 4 );
			Assert.Equal( -0.15f, area.RetargetCollanderPosition( new Vector3( -3f, 0f, 0f ) ).x, 4 );

			Assert.Equal( -25f, area.GetCollanderRotationFromSpeed( 0.5f ), 3 );
			Assert.Equal( 45f, area.GetCollanderRotationFromSpeed( -2f ) );
		}

		[Fact]
		public void TheWhiskGoesHalfwayToTheFingerOnlyWhileTheBowlTakesInputAndStaysWithinItsRadius()
		{
			Start.TestGame.Boot();
			var bowl = EquipmentID.WhiskingBowl.Get<WhiskingBowl>();
			Vector3 rest = bowl.WhiskPosition;

			bowl.SetWhiskPosition( rest + new Vector3( 0.08f, 0f, 0f ) );
			Assert.Equal( rest, bowl.WhiskPosition );

			bowl.EnableInputEnumerator().MoveNext();
			bowl.SetWhiskPosition( rest + new Vector3( 0.08f, 1f, -0.04f ) );
			Assert.Equal( 0f, Vector3.Distance( rest + new Vector3( 0.04f, 0f, -0.02f ), bowl.WhiskPosition ), 4 );

			// The scene's bowl lets the whisk move 0.1 from its centre: further, it stops on that circle, on the way it went.
			bowl.SetWhiskPosition( rest + new Vector3( 0f, 0f, 3f ) );
			Vector3 held = bowl.WhiskPosition - rest;
			Assert.Equal( 0.1f, new Vector2( held.x, held.z ).magnitude, 4 );
			Assert.Equal( 0.02f / 1.49f, held.x / held.z, 4 );

			bowl.DisableInput();
			bowl.SetWhiskPosition( rest );
			Assert.Equal( held, bowl.WhiskPosition - rest );
		}
	}
}
