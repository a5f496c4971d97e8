/*
 * Describes one objective as a shared group of columns and turns it into a live Objective. The
 * cuisine is stored as a name string and resolved to a Cuisine instance on first read.
 * CreateObjective gets a new Objective from the objective type and initializes it with these
 * settings.
 */
using UnityEngine;
using UnityQuickSheet;
using System.Linq;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Objectives;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	[SharedColumnSet]
	public partial class ObjectiveSettings{
		[SerializeField]
		[Column(Name = "Objective Type")]
		private ObjectiveType objectiveType;
		[SerializeField]
		[Column(Name = "Amount")]
		private int amount;
		[SerializeField]
		[Column(Name = "Cuisine", Optional = true)]
		private string cuisineAsString;
		/// <summary>
		/// Not serialized; it is filled on the first read of Cuisine and reused after that.
		/// </summary>
		private Cuisine cuisine;
		[SerializeField]
		[Column(Name = "Level", Optional = true)]
		private int level;
		[SerializeField]
		[Column(Name = "Mastery")]
		private int dishMasteryLevel;
		/// <summary>
		/// Leaves the cuisine string null, so Cuisine returns null; Level and DishMasteryLevel stay
		/// 0.
		/// </summary>
		public ObjectiveSettings(ObjectiveType objectiveType, int amount = 1) {
			this.objectiveType = objectiveType;
			this.amount = amount;
		}
		public ObjectiveType ObjectiveType { get { return objectiveType; } }
		public int Amount { get { return amount; } }
		/// <summary>
		/// A null or empty name gives null. Otherwise Cuisine.Values is scanned for an exact,
		/// case-sensitive name match. If no name matches, ArgumentException is thrown.
		/// </summary>
		public Cuisine Cuisine { get { if (string.IsNullOrEmpty(cuisineAsString)) { return null; } if (cuisine == null) { cuisine = Cuisine.Values.FirstOrDefault(c => c.Name == cuisineAsString); if (cuisine == null) { throw new System.ArgumentException(cuisineAsString + " is not a valid cuisine name." ); } } return cuisine ; } }
		public int Level { get { return level; } }
		public int DishMasteryLevel { get { return dishMasteryLevel; } }
	}

	public partial class ObjectiveSettings
	{
		public Objective CreateObjective()
		{
			var objective = ObjectiveType.CreateObjective();
			objective.Initialize(this);
			return objective;
		}
	}

}
