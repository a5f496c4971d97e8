/*
 * Represents a quest objective to cook a dish from one cuisine, which shows that cuisine's texture
 * and name. The cuisine can be preset on the component, taken from the objective settings or
 * picked at random. Each of these steps fills it only while it is still null, so an earlier
 * assignment is kept.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Sheets;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public class QuestCuisineObjective: QuestObjective
	{
		[SerializeField]
		private Cuisine cuisine;

		public Cuisine Cuisine
		{
			get { return cuisine; }
		}

		#region QuestObjective members

		public override LoadableTexture QuestGUITexture
		{
			get { return cuisine.GUITexture; }
		}

		public override ObjectiveType Type
		{
			get { return ObjectiveType.CuisineQuest; }
		}

		public override string Description
		{
			get { return string.Format("Cook dish from {0} cuisine", cuisine.DisplayName); }
		}

		protected override void ReadSettings(ObjectiveSettings settings)
		{
			base.ReadSettings(settings);
			if (cuisine == null)
			{
				cuisine = settings.Cuisine;
			}
		}

		protected override void GenerateContent()
		{
			if (cuisine != null)
			{
				return;
			}
			// Candidates are cuisines that are not locked and have at least one available recipe.
			var availableCuisine = Cuisine.Values.Where(c => !c.IsLocked && c.Recipes.Any(r => r.IsAvailable)).ToArray();
			cuisine = availableCuisine.Random();
		}

		public override string ToString()
		{
			return Type + " (" + cuisine + ")";
		}

		#endregion
	}
}
