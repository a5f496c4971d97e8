/*
 * Models a dinner guest's food preference: nothing, a cuisine, a specific recipe, or a recipe that
 * must reach a minimum mastery level. Preferences come from two static factories.
 * GeneratePreference asks the current level record for a random type and then picks a random
 * available recipe or unlocked cuisine. GenerateCuisinePreference builds a cuisine preference with
 * likes and dislikes. IsSatisfiedBy checks served recipes against the type,
 * GetPreferredRecipeFromRecipes uses it to pick one recipe from a list, and DisplayName and
 * GUITexture pass through to the chosen recipe or cuisine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
	[Serializable]
	public class GuestPreference
	{
		/// <summary>
		/// Static, so every preference shares it; only GeneratePreference reads it.
		/// </summary>
		private static ServiceReference<ProgressionService> progressionService;

		[SerializeField]
		private PreferenceType type;

		[SerializeField]
		private Recipe recipe;

		[SerializeField]
		private Cuisine cuisine;

		[SerializeField]
		private IList<Cuisine> likes;

		[SerializeField]
		private IList<Cuisine> dislikes;

		[SerializeField]
		private int dishMasteryLevel;

		public enum PreferenceType
		{
			None,
			Cuisine,
			Recipe,
			RecipeWithMastery
		}


		public PreferenceType Type
		{
			get
			{
				return type;
			}
		}

		public Recipe Recipe
		{
			get
			{
				return recipe;
			}
		}

		public Cuisine Cuisine
		{
			get
			{
				return cuisine;
			}
		}

		public IList<Cuisine> Likes
		{
			get
			{
				return likes;
			}
		}

		public IList<Cuisine> Dislikes
		{
			get
			{
				return dislikes;
			}
		}

		public int DishMasteryLevel
		{
			get
			{
				return dishMasteryLevel;
			}
		}

		private string displayName;
		public string DisplayName
		{
			get
			{
				// The name is computed once and then cached. None returns an empty string without
				// caching, so it is re-evaluated on each call.
				if (displayName != null)
				{
					return displayName;
				}
				switch (type)
				{
					case PreferenceType.None:
						return string.Empty;
					case PreferenceType.Recipe:
						displayName = Recipe.DisplayName;
						break;
					case PreferenceType.Cuisine:
						displayName = Cuisine.DisplayName;
						break;
					case PreferenceType.RecipeWithMastery:
						displayName = Recipe.DisplayName;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
				return displayName;
			}
		}

		public LoadableTexture GUITexture
		{
			get
			{
				switch (Type)
				{
					case PreferenceType.None:
						return null;
					case PreferenceType.Cuisine:
						return Cuisine.GUITexture;
					case PreferenceType.Recipe:
						return Recipe.GUITexture;
					case PreferenceType.RecipeWithMastery:
						return Recipe.GUITexture;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		public bool IsSatisfiedBy(params SelectedRecipe[] selectedRecipes)
		{
			// An array implements IList<T>, so the params form forwards straight to the list
			// overload.
			return IsSatisfiedBy((IList<SelectedRecipe>)selectedRecipes);
		}


		public bool IsSatisfiedBy(IList<SelectedRecipe> selectedRecipes)
		{
			// Returns true on the first selected recipe that matches. An empty list therefore
			// gives false, even for None.
			for (var i = 0; i < selectedRecipes.Count; i++)
			{
				var selectedRecipe = selectedRecipes[i];
				switch (type)
				{
					case PreferenceType.None:
						return true;
					case PreferenceType.Recipe:
						if (Recipe == selectedRecipe.Recipe)
						{
							return true;
						}
						break;
					case PreferenceType.Cuisine:
						if (Cuisine == selectedRecipe.Recipe.Cuisine)
						{
							return true;
						}
						break;
					case PreferenceType.RecipeWithMastery:
						// Both sides are the same recipe once equality holds. For example, with
						// dishMasteryLevel 3, a served recipe at mastery 2 fails and one at
						// mastery 3 passes.
						if (Recipe == selectedRecipe.Recipe && Recipe.MasteryLevel >= dishMasteryLevel)
						{
							return true;
						}
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			return false;
		}

		public Recipe GetPreferredRecipeFromRecipes(IList<SelectedRecipe> recipes)
		{
			for (var i = 0; i < recipes.Count; i++)
			{
				var recipe = recipes[i];
				// Each candidate is tested on its own through the params overload, so the first
				// match in list order wins. The result is null when nothing matches.
				if (IsSatisfiedBy(recipe))
				{
					return recipe.Recipe;
				}
			}
			return null;
		}

		public static GuestPreference GenerateCuisinePreference(IList<Cuisine> likes, IList<Cuisine> dislikes, int amount = 3)
		{
			GuestPreference preference = new GuestPreference();
			preference.type = PreferenceType.Cuisine;
			if (likes != null && likes.Count > 0)
			{
				// The main cuisine is the last liked entry in the order the caller passed, taken
				// before the shuffle.
				preference.cuisine = likes[likes.Count - 1];
			}
			else
			{
				preference.cuisine = Cuisine.Italian;
			}
			if (likes != null)
			{
				likes.Shuffle();
				// Keeps up to amount entries. With 5 likes and the default 3, three are kept; with
				// 2 likes, both are kept. When likes is null, the likes field stays null.
				preference.likes = likes.Take(amount).ToList();
			}
			// Stores the caller's list reference, not a copy.
			preference.dislikes = dislikes;
			return preference;
		}

		public static GuestPreference GeneratePreference()
		{
			GuestPreference preference = new GuestPreference();
			preference.type = progressionService.Reference.CurrentLevelRecord.GetRandomPreferenceType();
			switch (preference.Type)
			{
				case PreferenceType.None:
					return preference;

				case PreferenceType.Recipe:
					List<Recipe> availableRecipes = Recipes.GetAvailableRecipes();
					// Random.Range with int arguments excludes the upper bound, so the index is
					// always within the list. The list must not be empty.
					preference.recipe = availableRecipes[UnityEngine.Random.Range(0, availableRecipes.Count)];
					break;
				case PreferenceType.Cuisine:
					List<Cuisine> availableCuisines = Cuisines.Cuisines.GetUnlockedCuisines();
					preference.cuisine = availableCuisines[UnityEngine.Random.Range(0, availableCuisines.Count)];
					break;
				case PreferenceType.RecipeWithMastery:
					availableRecipes = Recipes.GetAvailableRecipes();
					preference.recipe = availableRecipes[UnityEngine.Random.Range(0, availableRecipes.Count)];
					// The required mastery comes from the local player's progression record, not
					// from the progression service used above.
					preference.dishMasteryLevel = LocalPlayer.Instance.CurrentProgressionRecord.GetRandomDishMasteryLevel();
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return preference;
		}
	}
}
