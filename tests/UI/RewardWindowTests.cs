using Jalribex.Tests.Gameplay;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.UI.Tablet.Rewards;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.UI
{
	/// <summary>The tablet's reward window: a box of the player's opened, its rewards granted and shown.</summary>
	[Collection( "Engine" )]
	public class RewardWindowTests
	{
		[Fact]
		public void AnOpenedBoxGivesItsRewards()
		{
			Kitchen.BootPastTutorial();
			var box = RewardBox.GenerateWithRewards( RewardBoxUsage.DinnerParty, RewardBoxSize.Small, new Reward[] { new SoftCurrencyReward( 120 ), new HardCurrencyReward( 3 ) } );
			LocalPlayer.Instance.AddReward( box );
			int coins = Kitchen.Wallet.SoftCurrency.Value;
			int gems = Kitchen.Wallet.HardCurrency.Value;
			// From the tablet's home, whose header shows the currencies.
			ServiceLocator.Instance.GetService<IWindowService>().Open( WindowID.Main.Home );
			EngineLoop.Frames( 30, Host.Scene.FrameTime );
			box.Open();
			EngineLoop.Frames( 600, Host.Scene.FrameTime );
			Assert.Equal( coins + 120, Kitchen.Wallet.SoftCurrency.Value );
			Assert.Equal( gems + 3, Kitchen.Wallet.HardCurrency.Value );
			Assert.False( LocalPlayer.Instance.HasRewardBoxes );
			// Every reward shown, the header's counter is live again and shows the gems.
			var header = ServiceLocator.Instance.GetService<IWindowService>().GetWindow<Pelsara.Jalribex.UI.Tablet.TabletHeaderWindow>();
			Assert.Equal( ( gems + 3 ).ToString(), header.HardCurrencyGUI.transform.Find( "text" ).GetComponent<UnityEngine.UI.Text>().text );
		}
	}
}
