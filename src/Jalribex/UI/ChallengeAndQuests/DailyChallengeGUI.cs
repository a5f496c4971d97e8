/*
 * Lists the daily challenge's recipes. On each show it first returns all previously spawned rows
 * to the pool. It then spawns one row per recipe from the template, places it under the template's
 * parent and initializes it with the recipe and its objective state. The template itself is
 * deactivated when the window is initialized, so only the clones show.
 */
using UnityEngine;
using System.Collections.Generic;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Framework.UserInterface;

namespace Pelsara.Jalribex.UI.ChallengeAndQuests
{
	public class DailyChallengeGUI : MonoBehaviour, IOnWindowShow, IOnWindowInitialized
	{
		[SerializeField]
		private DailyChallengeItemGUI template = null;

		private List<DailyChallengeItemGUI> displayingItems = new List<DailyChallengeItemGUI>();

		public void OnWindowShow()
		{
			Clear();

			for (int i = 0; i < LocalPlayer.Instance.DailyChallengeQuest.Recipes.Count; i++)
			{
				Recipe recipe = LocalPlayer.Instance.DailyChallengeQuest.Recipes[i];
				DailyChallengeItemGUI centerpieceItemGui = GetTemplateClone();
				centerpieceItemGui.Initialize(recipe, LocalPlayer.Instance.DailyChallengeQuest.GetState(recipe));
			}
		}

		private void Clear()
		{
			foreach (DailyChallengeItemGUI gui in this.displayingItems)
			{
				SimplePool.Despawn<DailyChallengeItemGUI>(gui);
			}

			this.displayingItems.Clear();
		}

		private DailyChallengeItemGUI GetTemplateClone()
		{
			DailyChallengeItemGUI clone = SimplePool.Spawn(this.template.gameObject).GetComponent<DailyChallengeItemGUI>();
			// Passing false keeps the clone's local transform values, so the row lays out as a
			// sibling of the template.
			clone.transform.SetParent(this.template.transform.parent, false);
			clone.gameObject.SetActive(true);
			this.displayingItems.Add(clone);
			return clone;
		}

		public void OnWindowInitialized(Window window)
		{
			this.template.gameObject.SetActive(false);
		}
	}
}
