/*
 * Holds the stove's burners and a shared timer display, and answers which burner is free and which
 * one holds a given recipe step. The burners are handed to the Equipment base as its equipment
 * slots.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Gameplay.Kitchen.Oven;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Stove
{
	public class Stove : Equipment
	{
		[SerializeField]
		private List<Burner> burners;
		[SerializeField]
		private OvenTimer ovenTimer;

		public OvenTimer OvenTimer => ovenTimer;

		public override LocationID LocationID {
			get {
				return EquipmentID.Stove;
			}
		}

		protected override IList<EquipmentSlot> GetEquipmentSlots()
		{
			// Each call builds a new array that keeps the list order.
			return burners.Cast<EquipmentSlot>().ToArray();
		}

		public bool IsBurnerAvailable {
			get {
				for (int i = 0; i < burners.Count; i++)
				{
					if (burners[i].IsAvailable)
					{
						return true;
					}
				}
				return false;
			}
		}

		public Burner GetFreeBurner()
		{
			// Returns the first free burner in list order, or null when every burner is busy.
			return burners.FirstOrDefault(burner => burner.IsAvailable);
		}

		public Burner GetBurnerByRecipeStep(RecipeStep recipeStep)
		{
			// RecipeStep is matched by reference. Burner.RemoveDish clears only the dish, so a
			// free burner can still match its last step.
			return burners.FirstOrDefault(b => b.RecipeStep == recipeStep);
		}

	}
}
