/*
 * Counts completed recipes of one cuisine, at any score. The cuisine comes from settings when not
 * already set, or else from a random unlocked cuisine with at least one available recipe. Its
 * texture and display name feed the quest icon and the description.
 */
using System;
using System.Linq;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public class CookFromCuisineObjective : CountableObjective
	{
		[SerializeField]
		private Cuisine cuisine;

		public Cuisine Cuisine
		{
			get
			{
				return cuisine;
			}
		}

		public override LoadableTexture QuestGUITexture
		{
			get
			{
				return cuisine.GUITexture;
			}
		}

		public override ObjectiveType Type
		{
			get
			{
				return ObjectiveType.CookFromCuisine;
			}
		}

		public override string Description
		{
			get
			{
				return string.Format("Cook {0} dishes from {1} cuisine", RequiredCount, cuisine.DisplayName);
			}
		}

		protected override void ReadSettings( ObjectiveSettings settings )
		{
			base.ReadSettings( settings );
			// Settings only fill the cuisine when none is set, so a serialized cuisine wins.
			if ( cuisine == null )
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

			// Only unlocked cuisines that have at least one available recipe are candidates.
			var availableCuisines = Cuisine.Values.Where( c => !c.IsLocked && c.Recipes.Any( r => r.IsAvailable ) ).ToArray();
			cuisine = availableCuisines.Random();
		}

		protected override void RegisterEvents()
		{
			Events.Recipes.OnCompleted += OnRecipeCompleted;
		}

		protected override void UnregisterEvents()
		{
			Events.Recipes.OnCompleted -= OnRecipeCompleted;
		}

		private void OnRecipeCompleted(RecipeController controller)
		{
			// Every completion in the cuisine counts, including repeats of the same recipe.
			if ( controller.Recipe.Cuisine == cuisine )
			{
				Obtain( 1 );
			}
		}

		public override string ToString()
		{
			return Type + " (" + cuisine + ") - " + ProgressAsCounterString;
		}
	}
}
