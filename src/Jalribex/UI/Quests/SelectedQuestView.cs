using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.UI.UIKit.Objectives;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Quests
{
    /// <summary>
    /// The quest picked in the quests window: its title, the guest's words, its progress, its
    /// objectives (a tap on one picks a recipe that meets it and starts cooking it) and the button
    /// that completes it once its objectives are met.
    /// </summary>
    public class SelectedQuestView : MonoBehaviour
    {
        private static readonly ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
        private static readonly ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();
        private static readonly ServiceReference<CameraController> cameraController = new ServiceReference<CameraController>();

        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Text descriptionText;

        [SerializeField]
        private Image progressBar;

        [SerializeField]
        private Button completeQuestButton;

        [SerializeField]
        private ObjectiveGUIs objectiveGuis;

        private Quest quest;

        private QuestObjective selectedObjective;

        public Button CompleteQuestButton { get { return completeQuestButton; } }

        public Quest Quest { get { return quest; } }

        /// <summary>
        /// True once the completed quest has been handed in and replaced.
        /// </summary>
        public bool QuestFinished { get; set; }

        private void Awake()
        {
            completeQuestButton.onClick.AddListener(OnClickComplete);
        }

        public void Show(Quest targetQuest)
        {
            quest = targetQuest;
            QuestFinished = false;
            completeQuestButton.interactable = true;
            gameObject.SetActive(true);
            objectiveGuis.Clear();
            objectiveGuis.Populate(quest.Requirements, OnObjectiveSelected);
            objectiveGuis.AnimateAll();
            Refresh();
        }

        public void Refresh()
        {
            titleText.text = quest.Title;
            descriptionText.text = quest.IsCompleted ? quest.CompleteQuestDescription : quest.StartQuestDescription;
            progressBar.fillAmount = quest.Progress;
            completeQuestButton.gameObject.SetActive(quest.IsCompleted);
        }

        /// <summary>
        /// The card of one of the shown quest's objectives.
        /// </summary>
        public ObjectiveGUI GetObjectiveGUI(Objective objective)
        {
            return objectiveGuis.Items[objective];
        }

        /// <summary>
        /// A tapped objective not yet met: the recipe it asks for, or one of its cuisine's, is
        /// picked as the daily challenge's are.
        /// </summary>
        private void OnObjectiveSelected(Objective objective)
        {
            if (objective.IsCompleted)
            {
                return;
            }

            selectedObjective = (QuestObjective)objective;
            var recipeObjective = objective as QuestRecipeObjective;
            if (recipeObjective != null)
            {
                Tablet.Tablet.SelectRecipe(recipeObjective.Recipe, OnRecipeConfirmed, string.Empty);
            }
            else
            {
                Tablet.Tablet.SelectRecipe(((QuestCuisineObjective)objective).Cuisine, OnRecipeConfirmed, string.Empty);
            }
        }

        /// <summary>
        /// Starts cooking, ties the objective to the new cooking controller, moves the camera and
        /// opens the main navigation.
        /// </summary>
        private void OnRecipeConfirmed(SelectedRecipe selectedRecipe)
        {
            AudioController.Play("menu_click_start_cooking");

            RecipeController cooking = recipeService.Reference.StartNewRecipe(selectedRecipe);
            selectedObjective.SetController(cooking);
            cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionOverviewIDs.Sorting);
            windowService.Reference.Open(WindowID.Main.Navigation);
        }

        private void OnClickComplete()
        {
            completeQuestButton.interactable = false;
            quest.Complete(completeQuestButton.transform);
        }
    }
}
