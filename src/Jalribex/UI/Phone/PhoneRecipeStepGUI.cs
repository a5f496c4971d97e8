using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Phone.RecipeSteps;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Phone
{
    /// <summary>
    /// A step of a running recipe on the phone: what it is, its timer while it runs, and a mark
    /// when it can be played; a tap focuses its recipe and takes the camera to the station where
    /// it is played.
    /// </summary>
    public class PhoneRecipeStepGUI : MonoBehaviour, IItemGUI<RecipeStep>, IPointerClickHandler
    {
        [SerializeField]
        private Text descriptionText;

        [SerializeField]
        private PhoneRecipeInProgressTimer progressTimer;

        [SerializeField]
        private GameObject readyMark;

        private RecipeStep recipeStep;

        public RecipeStep RecipeStep { get { return recipeStep; } }

        public void Initialize(RecipeStep targetItem)
        {
            recipeStep = targetItem;
            descriptionText.text = recipeStep.Description;
            UpdateStatus();
        }

        public void OnShow()
        {
        }

        private void Update()
        {
            if (recipeStep != null)
            {
                UpdateStatus();
            }
        }

        private void UpdateStatus()
        {
            bool running = recipeStep.State == RecipeStepState.InProgress && !recipeStep.IsTimerComplete;
            readyMark.SetActive(!running);
            if (running)
            {
                progressTimer.Show(recipeStep);
            }
            else
            {
                progressTimer.Hide();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The step's recipe is the one the stations offer their steps for.
            RecipeService.Instance.SetFocusedRecipe(recipeStep.RecipeController);
            // Through the navigation, whose free camera would otherwise put the view back the next frame.
            Windows.NavigationWindow.Instance.MoveToCameraPosition(recipeStep.MinigameID.EnvironmentButtonID.SeenInSectionOverviewID.CameraPosition);
        }
    }
}
