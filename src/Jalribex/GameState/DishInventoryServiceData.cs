using System.Collections.Generic;

namespace Pelsara.Jalribex.GameState
{
	/// <summary>
	/// Saved dish inventory: the stored dishes in inventory order.
	/// </summary>
	public class DishInventoryServiceData
	{
		public List<StoredDishData> storedDishes;
	}
}
