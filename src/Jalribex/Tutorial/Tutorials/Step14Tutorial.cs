/*
 * Finishes the quest that Step13 rewrote and runs when Step13 completes. If the quest at index 1
 * still has ID 7, it either waits for that quest's first objective to complete and then opens the
 * quests window, or goes straight on when the window is already shown. It then points at the
 * complete button and waits until the reward is given and the quest view reports finished.
 * Whatever the ID, it ends with the completion dialog and turns the header close buttons back on.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Quests;
using System.Collections;
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step14Tutorial : Tutorial
    {
        [SerializeField]
        private Step13Tutorial step13Tutorial = null;
        [SerializeField]
        private SaraDialog saraDialog = null;
        [SerializeField]
        private SaraDialog saraDialogQuests = null;
        [SerializeField]
        private SaraDialog saraDialogQuestsComplete = null;

        private ServiceReference<QuestService> questService;

        public override TutorialID ID
        {
            get { return TutorialID.Step14; }
        }

        protected override void RegisterHooks()
        {
            step13Tutorial.OnComplete += Play;
        }

        protected override IEnumerator PlayEnumerator()
        {
            var barryQuest = questService.Reference.CurrentQuests[1];
            var questsTableWindow = (WindowID.Main.Quests.GetWindow() as QuestsTabletWindow);

            // Any other ID skips the whole guided flow and goes straight to the closing dialog.
            if (barryQuest.QuestID == 7)
            {
                // When the quests window is already shown, the objective wait, reopening and
                // reselection are all skipped.
                if (WindowID.Main.Quests.GetWindow().State != WindowState.Shown)
                {
                    while (barryQuest.Requirements[0].State != ObjectiveState.Complete)
                    {
                        yield return null;
                    }

                    yield return saraDialog.PlayDialogEnumerator(OnShowText);

                    questsTableWindow.Open();
                    // Close buttons stay off from here until the last line of the coroutine.
                    questsTableWindow.HeaderWindow.SetCloseButtons(false);
                    yield return questsTableWindow.WaitForShown();
                    
                    yield return new WaitForSeconds(1.5f);
                    
                    // Input stays blocked while the quest is selected and the next dialog plays,
                    // and is enabled again only once the complete button is highlighted.
                    questsTableWindow.SetInteractable(false);
                    questsTableWindow.SelectQuest(barryQuest);
                }
                yield return saraDialogQuests.PlayDialogEnumerator(OnShowText);

                var finishButton = (questsTableWindow.SelectedQuestView.CompleteQuestButton.transform);
                
                questsTableWindow.SetInteractable(true);
                HighlightSystem.Instance.Highlight((RectTransform)finishButton, 0f);
                HighlightSystem.Instance.PointAt((RectTransform)finishButton, PointDirection.Down, PointRectAnchor.Outside , 20f);

                // Polls once per frame until the quest reports its reward as given.
                while (!barryQuest.IsRewardGiven)
                {
                    yield return null;
                }

                HighlightSystem.Instance.Hide();
                HighlightSystem.Instance.HidePointerImages();

                yield return new WaitForSeconds(1.5f);
                
                // After a 1.5 s pause, waits for the selected view to report the quest finished
                // before the closing dialog.
                while(!questsTableWindow.SelectedQuestView.QuestFinished)
                {
                    yield return null;
                }
            }

            yield return saraDialogQuestsComplete.PlayDialogEnumerator(OnShowText);
            
            questsTableWindow.HeaderWindow.SetCloseButtons(true);
        }
    }
}
