using Jalribex.Tests.Start;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Jalribex.Tests.Gameplay
{
	/// <summary>
	/// The booted game of a player past the tutorial: every step marked played by the TutorialSystem, the running first
	/// step ended, and the followers the tutorial leaves the player with (levels and cuisines unlocked by them).
	/// </summary>
	static class Kitchen
	{
		public static Host.Scene BootPastTutorial()
		{
			Host.Scene scene = TestGame.BootPastTutorial();
			LocalPlayer.Instance.AddFollowers( 500 );
			EngineLoop.Frames( 3, Host.Scene.FrameTime );
			return scene;
		}

		public static Inventory Wallet { get { return ServiceLocator.Instance.GetService<SpilService>().Inventory; } }
	}
}
