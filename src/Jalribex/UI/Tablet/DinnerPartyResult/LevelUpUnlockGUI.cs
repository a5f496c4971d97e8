using UnityEngine;
using UnityEngine.UI;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.UIKit;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
	/// <summary>
	/// GUI for level up unlock item
	/// </summary>
	public class LevelUpUnlockGUI : MonoBehaviour, IItemGUI<UnlockItem>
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

		/// <summary>
		/// Raw image ingredient image or mask
		/// </summary>
		[SerializeField]
		private RawImage image;

		/// <summary>
		/// Image mask
		/// </summary>
		[SerializeField]
		private Mask imageMask;

		#endregion

		#region Methods
		/// <summary>
		/// Initialize the object with its current properties
		/// </summary>
		public void Initialize(UnlockItem targetItem)
		{
			// The mask is off only for kitchen visuals and on for every other unlock type.
			unlockText.text = targetItem.Description;
			if (targetItem.UnlockType == UnlockItem.Type.KitchenVisual)
			{
				imageMask.enabled = false;
			}
			else
			{
				imageMask.enabled = true;
			}

			// Without an image field or an item image the raw image keeps its prior state, so a
			// reused GUI can show a stale texture.
			if (image!= null && targetItem.Image != null)
			{
				// Loads on demand before reading Texture so the texture is ready when assigned.
				if (!targetItem.Image.IsLoaded)
					targetItem.Image.Load();

				image.gameObject.SetActive(true);
				image.texture = targetItem.Image.Texture;
			}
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

		public void Show()
		{

			// Plays the scale-in tween from this item's own transform with no index delay.
			UiKitConfiguration.DoScaleInTween(transform, 0,true,true);
		}

		#endregion
	}

}
