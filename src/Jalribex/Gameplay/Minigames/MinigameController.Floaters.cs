using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.UI.Floaters;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	public abstract partial class MinigameController
	{
		/// <summary>
		/// Shows the performance text of each action and the finished text at the end.
		/// </summary>
		protected static ServiceReference<FloaterService> floaterService = new ServiceReference<FloaterService>();
	}
}
