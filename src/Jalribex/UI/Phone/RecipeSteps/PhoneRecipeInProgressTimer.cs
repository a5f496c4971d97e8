/*
 * Shows a recipe step's progress as an image fill: Show activates the object and stores the step,
 * Update copies the step timer's normalized time into the fill each frame, and Hide deactivates
 * it.
 */
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Phone.RecipeSteps
{
    public class PhoneRecipeInProgressTimer : MonoBehaviour
    {
        [SerializeField]
        private UnityEngine.UI.Image fillImage;

        private RecipeStep recipeStep;

        public void Show(RecipeStep recipeStep)
        {
            this.gameObject.SetActive(true);

            this.recipeStep = recipeStep;
        }

        private void Update()
        {
            // The fill keeps its last value while the step has no progress timer.
            if (this.recipeStep.ProgressTimer != null)
            {
                this.fillImage.fillAmount = this.recipeStep.ProgressTimer.NormalizedTime;
            }
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
