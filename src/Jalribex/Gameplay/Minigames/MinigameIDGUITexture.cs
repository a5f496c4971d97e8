using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	public partial class MinigameID
	{
		/// <summary>
		/// A minigame is pictured by the icon of the environment button that starts it.
		/// </summary>
		public LoadableTexture GUITexture
		{
			get { return environmentButtonID.GUITexture; }
		}
	}
}
