/*
 * Counts cooked dishes of any recipe whose mastery level meets a threshold read from the objective
 * settings. Nothing is picked at random. ReadSettings fills both the required count, through the
 * base call, and the mastery level, and each later recipe completion at or above that level adds
 * one through Obtain.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class CookRecipeWithMasteryObjective : CountableObjective
    {
        [SerializeField]
        private int dishMasteryLevel;

        public override ObjectiveType Type
        {
            get
            {
                return ObjectiveType.CookRecipeWithMastery;
            }
        }

        public override string Description
        {
            get
            {
                return string.Format("Cook {0} dishes with dish mastery level {1}", RequiredCount, dishMasteryLevel);
            }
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
            // The test is inclusive: with a threshold of 2, a dish at mastery 2 or 3 counts and
            // one at mastery 1 does not.
            if (controller.Recipe.MasteryLevel >= dishMasteryLevel)
            {
                Obtain();
            }
        }

        public override string ToString()
        {
            return Type + " (level " + dishMasteryLevel + ") - " + ProgressAsCounterString;
        }

        protected override void ReadSettings(ObjectiveSettings settings)
        {
            // The base call sets requiredCount from the settings amount; without it only the
            // mastery level would be read here.
            base.ReadSettings(settings);
            dishMasteryLevel = settings.DishMasteryLevel;
        }

        protected override void GenerateContent()
        {
        }
    }
}
