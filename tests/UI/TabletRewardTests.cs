/*
 * Boots through TabletGame, adds a generated medium dinner party reward box to the player and
 * opens home. Opening the box puts the reward window in focus, removes the box from the player and
 * adds its hard currency rewards to the balance.
 */
using System.Linq;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using Xunit;

namespace Jalribex.Tests.UI
{
	[Collection( "Engine" )]
	public class TabletRewardTests
	{
		[Fact]
		public void AnOpenedBoxTakesTheRewardScreenOverTheTabletAndGivesItsRewards()
		{
			IWindowService windows = TabletGame.Boot();
			var player = LocalPlayer.Instance;
			var box = RewardBox.Generate( RewardBoxUsage.DinnerParty, RewardBoxSize.Medium );
			player.AddReward( box );
			int hard = player.HardCurrency.Value;
			// The expected gems are the sum of every hard currency reward in the box, which is
			// zero when it holds none.
			int gems = box.Rewards.OfType<HardCurrencyReward>().Sum( reward => reward.Count );
			TabletGame.Open( WindowID.Main.Home );

			box.Open();
			// Two frames are enough for the reward window to take the focus over home.
			UnityEngine.EngineLoop.Frames( 2, Host.Scene.FrameTime );

			Assert.Equal( WindowID.Main.Reward, windows.FocussedWindow.ID );
			Assert.DoesNotContain( box, player.RewardBoxes );
			// With 20 gems held and a box holding 5, for example, 25 are expected.
			Assert.Equal( hard + gems, player.HardCurrency.Value );
		}
	}
}
