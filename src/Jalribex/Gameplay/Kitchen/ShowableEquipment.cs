/*
 * Equipment that can be activated at runtime and tells its MinigameEnvironmentButton not to hide
 * it on start.
 */
using Pelsara.Jalribex.UI.Environment;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	[RequireComponent(typeof(MinigameEnvironmentButton))]
	public abstract class ShowableEquipment : Equipment
	{
		public void Show()
		{
			gameObject.SetActive(true);

			MinigameEnvironmentButton button = GetComponent<MinigameEnvironmentButton>();
			button.SetHideOnStart(false);
		}
	}
}
