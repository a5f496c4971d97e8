/*
 * Boots past the tutorial and grants a followers reward large enough to raise the player's level.
 * After 90 frames, the level-up popup is shown with the new level, and invoking its continue
 * button hides it within ten frames.
 */
using Jalribex.Tests.Gameplay;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>The level-up popup a followers reward shows when it levels the player up.</summary>
	[Collection( "Engine" )]
	public class LevelUpTests
	{
		[Fact]
		public void FollowersThatLevelThePlayerUpShowTheNewLevelUntilContinued()
		{
			Host.Scene scene = Kitchen.BootPastTutorial();
			int level = LocalPlayer.Instance.Level.Value;
			// The large amount raises the level, which the following assertion checks against the
			// level read before.
			new FollowersReward( 100000 ).Obtain( "test", TrackLocation.RewardScreen );
			EngineLoop.Frames( 90, Host.Scene.FrameTime );
			Transform popup = scene.UI.transform.Find( "LevelUpPopup" );
			Assert.True( LocalPlayer.Instance.Level.Value > level );
			Assert.Equal( WindowState.Shown, popup.GetComponent<Window>().State );
			// The popup shows the level one above Level.Value. A Level.Value of 4, for example,
			// shows "5", just as the tablet header prints "lvl. " plus one.
			Assert.Equal( ( LocalPlayer.Instance.Level.Value + 1 ).ToString(), popup.Find( "levelText" ).GetComponent<Text>().text );
			popup.Find( "continueButton" ).GetComponent<Button>().onClick.Invoke();
			EngineLoop.Frames( 10, Host.Scene.FrameTime );
			Assert.False( popup.gameObject.activeSelf );
		}
	}
}
