/*
 * Shows how many dish slots are unlocked out of the maximum, refreshed each time the window is
 * shown.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
	using Framework.Core.ServiceLocator;
	using Pelsara.Framework.UserInterface;
	using Pelsara.Jalribex.Gameplay.DishInventory;
	using UnityEngine;
	using UnityEngine.UI;

	public class DishSlotsAmountGUI : MonoBehaviour, IOnWindowShow
	{
		[SerializeField]
		private Text slotsAmount = null;

		private ServiceReference<DishInventoryService> dishInventoryService = new ServiceReference<DishInventoryService>();

		public void OnWindowShow()
		{
			// With 3 unlocked slots and a maximum of 8, the text reads "3 / 8".
			slotsAmount.text = string.Format("{0} / {1}", dishInventoryService.Reference.UnlockedDishCount, dishInventoryService.Reference.MaxDishCount);
		}
	}
}
