using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
	/// <summary>
	/// GUI Controller for LevelUpUnlock
	/// </summary>
	public class LevelUpUnlockGUIs : AnimatedItemDictionaryGUI<UnlockItem, LevelUpUnlockGUI>
	{

		#region Methods

		/// <summary>
		/// Sets the color on all items
		/// </summary>
		public void SetColorOnItems(Color color)
		{
			// Applies to every pooled item, including ones currently inactive.
			foreach (var i in Items)
			{
				i.Value.SetColor(color);
			}
		}

		/// <summary>
		/// Set the active state of all items
		/// </summary>
		public void SetActiveItems(bool b)
		{
			// Toggles the item GameObjects themselves, which is what hides them until Show runs.
			foreach (var i in Items)
			{
				i.Value.gameObject.SetActive(b);
			}
		}

		#endregion
	}

}
