/*
 * Lists every achievement item and controls the order and timing in which they appear. When the
 * window shows, all items are hidden. When it has loaded, each item's status is refreshed and the
 * items are sorted by GUI state and then by the achievement's Order. Their sibling order is set to
 * match, and they are shown with increasing delays. If an item has just changed state, the scroll
 * view moves to it one frame later, and the items before it appear with no delay.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Loading;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Achievements
{
	public class AchievementGUIs : AnimatedItemDictionaryGUI<Achievement, AchievementGUI>, Pelsara.Framework.UserInterface.IOnWindowShow, IOnWindowLoaded
	{
		[SerializeField]
		private ScrollRect scrollRect;

		/// <summary>
		/// Holds the sorted item list that ShowReorganized walks through.
		/// </summary>
		private List<AchievementGUI> reorganizedAchievementGuis;

		public void OnWindowShow()
		{
			HideAll(false);
		}

		private void ReorderAndShow()
		{
			// OrderBy uses the underlying value of AchievementGUIState, and ties are broken by
			// Order.
			reorganizedAchievementGuis = Items.Values
				.OrderBy(gui => gui.State)
				.ThenBy(gui => gui.Achievement.Order)
				.ToList();
			AchievementGUI targetGuiToStartAt = null;
			for (int i = 0; i < reorganizedAchievementGuis.Count; i++)
			{
				AchievementGUI achievementGui = reorganizedAchievementGuis[i];
				achievementGui.transform.SetSiblingIndex(i);
				// If several items changed state, the last one in sorted order becomes the target.
				if (achievementGui.TransitioningFromOtherState)
				{
					targetGuiToStartAt = achievementGui;
				}
			}
			if (targetGuiToStartAt != null)
			{
				// The focus and the show are put off by one frame after the sibling reordering.
				Routine.WaitForNumberOfFrames(1, () =>
				{
					FocusOnAchievementGUI((RectTransform) targetGuiToStartAt.transform);
					ShowReorganized(targetGuiToStartAt);
				});
			}
			else
			{
				// A vertical normalized position of 1 puts the scroll view at the top.
				scrollRect.normalizedPosition = new Vector2(0.5f, 1);
				ShowReorganized(targetGuiToStartAt);
			}
		}

		private void ShowReorganized(AchievementGUI startAtTarget)
		{
			// The delay counts steps. Items before the target get 0, the target gets 1, and later
			// items get 2, 3 and so on. With no target, the delays run 1, 2, 3. For example, with
			// four items and the target at index 2, the delays are 0, 0, 1, 2.
			int delay = 0;
			for (int i = 0; i < reorganizedAchievementGuis.Count; i++)
			{
				AchievementGUI achievementGui = reorganizedAchievementGuis[i];
				if (startAtTarget != null)
				{
					if (achievementGui == startAtTarget)
					{
						startAtTarget = null;
					}
				}

				if (startAtTarget == null)
				{
					delay += 1;
				}
				Show(achievementGui, delay);
			}
		}

		private void FocusOnAchievementGUI(RectTransform rectTransform)
		{
			// The scroll view is tweened over 0.3 seconds until the item is in view.
			scrollRect.DOScrollToItem(rectTransform, 0.3f);
		}

		private void UpdateDisplay()
		{
			foreach (AchievementGUI achievementGui in Items.Values)
			{
				achievementGui.UpdateStatusDisplay();
			}
		}

		public void OnWindowLoaded()
		{
			// Statuses are refreshed before sorting, so the sort and the transition flags use the
			// new states.
			UpdateDisplay();
			ReorderAndShow();
		}
	}
}
