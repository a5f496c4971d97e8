using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
	/// <summary>
	/// GUI Controller for Unlock
	/// </summary>
	public class UnlockGUIs : AnimatedItemDictionaryGUI<UnlockItem, UnlockGUI>
	{

		#region Methods

		/// <summary>
		/// Sets the color on all items
		/// </summary>
		public void SetColorOnItems(Color color)
		{
			// Same as LevelUpUnlockGUIs but without an active-state toggle.
			foreach (var i in Items)
			{
				i.Value.SetColor(color);
			}
		}

		#endregion
	}

}
