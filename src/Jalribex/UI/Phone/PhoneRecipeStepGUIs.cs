using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Phone
{
    /// <summary>
    /// The phone's list of the running recipes' steps.
    /// </summary>
    public class PhoneRecipeStepGUIs : ItemDictionaryGUI<RecipeStep, PhoneRecipeStepGUI>
    {
        [SerializeField]
        private ScrollRect scrollRect;

        public void LockScroll(bool locked = true)
        {
            scrollRect.vertical = !locked;
        }
    }
}
