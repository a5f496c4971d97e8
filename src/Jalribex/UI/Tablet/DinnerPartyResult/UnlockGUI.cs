using UnityEngine;
using UnityEngine.UI;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
	/// <summary>
	/// GUI for an unlock item
	/// </summary>
	public class UnlockGUI : MonoBehaviour, IItemGUI<UnlockItem>
	{
		#region Fields
		/// <summary>
		/// Text component
		/// </summary>
		[SerializeField]
		private Text unlockText;

		/// <summary>
		/// Image component
		/// </summary>
		[SerializeField]
		private Image unlockImage;
		#endregion

		#region Methods
		/// <summary>
		/// Initialize the object with its current properties
		/// </summary>
		public void Initialize(UnlockItem targetItem)
		{
			// Only the description is bound; there is no image handling as in LevelUpUnlockGUI.
			unlockText.text = targetItem.Description;
			// Resets color so a reused GUI does not keep a color set by SetColorOnItems.
			SetColor(Color.white);
		}


		/// <summary>
		/// Color the item GUI
		/// </summary>
		public void SetColor(Color color)
		{
			unlockText.color = color;
			unlockImage.color = color;
		}

		public void OnShow()
		{
			
		}

		#endregion
	}
}
