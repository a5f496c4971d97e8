using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.UIKit.Quests;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Quests
{
    /// <summary>
    /// The guests' quests on the tablet: one card a quest, and the picked quest shown in full. A
    /// completed quest that has been handed in is replaced by the guest's next one.
    /// </summary>
    public class QuestsTabletWindow : TabletContentWindow, IOnWindowShow
    {
        private static ServiceReference<QuestService> questService = new ServiceReference<QuestService>();

        [SerializeField]
        private QuestGUIs questGuis;

        [SerializeField]
        private SelectedQuestView selectedQuestView;

        [SerializeField]
        private CanvasGroup canvasGroup;

        private Quest selectedQuest;

        public SelectedQuestView SelectedQuestView { get { return selectedQuestView; } }

        public Quest SelectedQuest { get { return selectedQuest; } }

        protected override LocalizationKey WindowTitleLocalizationKey
        {
            get { return LocalizationKeys.TabletWindowQuests; }
        }

        public void OnWindowShow()
        {
            PopulateQuests();
        }

        /// <summary>
        /// Lists the player's quests again and keeps the picked one picked, or picks the first.
        /// </summary>
        public void PopulateQuests()
        {
            questGuis.Clear();
            var quests = questService.Reference.CurrentQuests;
            questGuis.PopulateInstantly(quests);

            Quest toSelect = selectedQuest != null && quests.Contains(selectedQuest) ? selectedQuest : null;
            if (toSelect == null && quests.Count > 0)
            {
                toSelect = quests[0];
            }
            if (toSelect != null)
            {
                SelectQuest(toSelect);
            }
            else
            {
                selectedQuestView.gameObject.SetActive(false);
            }
        }

        public void SelectQuest(Quest quest)
        {
            selectedQuest = quest;
            foreach (var pair in questGuis.Items)
            {
                pair.Value.Select(pair.Key == quest);
            }
            selectedQuestView.Show(quest);
        }

        /// <summary>
        /// The picked quest's complete button follows its state again.
        /// </summary>
        public void SetCompleteQuest()
        {
            if (selectedQuest != null)
            {
                selectedQuestView.Refresh();
            }
        }

        /// <summary>
        /// The picked quest is handed in (its reward replaced it with the guest's next quest): that one is picked.
        /// </summary>
        public void FinishQuest()
        {
            selectedQuestView.QuestFinished = true;
            foreach (var quest in questService.Reference.CurrentQuests)
            {
                if (quest.GuestRelated == selectedQuest.GuestRelated)
                {
                    selectedQuest = quest;
                }
            }
        }

        /// <summary>
        /// The quest's card shows its current slot state (its refresh timer may have ended).
        /// </summary>
        public void UpdateQuest(Quest quest)
        {
            QuestGUI questGui;
            if (questGuis.Items.TryGetValue(quest, out questGui))
            {
                questGui.UpdateStates();
            }
        }

        public void SetInteractable(bool interactable)
        {
            canvasGroup.interactable = interactable;
            canvasGroup.blocksRaycasts = interactable;
        }
    }
}
