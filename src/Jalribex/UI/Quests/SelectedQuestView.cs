using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.UI.UIKit.Objectives;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Quests
{
    /// <summary>
    /// The quest picked in the quests window: its title, the guest's words, its progress and the
    /// button that completes it once its objective is met.
    /// </summary>
    public class SelectedQuestView : MonoBehaviour
    {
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
            gameObject.SetActive(true);
            objectiveGuis.Clear();
            objectiveGuis.PopulateInstantly(quest.Requirements);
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

        private void OnClickComplete()
        {
            completeQuestButton.interactable = false;
            quest.Complete(completeQuestButton.transform);
        }
    }
}
