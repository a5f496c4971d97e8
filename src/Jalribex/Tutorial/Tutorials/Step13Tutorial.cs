/*
 * Walks the player from a dinner party to the quests tablet, started by the dinner-party displayed
 * event once Step12 has been played. The coroutine moves through windows and dialogs in a fixed
 * order: it resets the party timer, opens the home tablet, highlights the quests menu, then
 * rewrites the quest at index 1 of a freshly generated list so its ID is 7 and its only
 * requirement is an apple pie recipe objective. Once the quests window is shown it selects that
 * quest and highlights its objective. Step14 later reads that same quest by index and ID.
 */
using Pelsara.Framework.UserInterface;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface.Windows;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Tutorial.Highlight;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.Tablet.Home;
using System;
using System.Collections;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.UI.Phone.Notification;
using Pelsara.Jalribex.UI.Phone.RecipeSteps;
using Pelsara.Jalribex.UI.Quests;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step13Tutorial : Tutorial
    {        
        private const int START_LEVEL = 4;

        private ServiceReference<IWindowService> windowService;
        private ServiceReference<QuestService> questService;

        [SerializeField]
        private SaraDialog saraDialog = null;
        [SerializeField]
        private SaraDialog saraDialogHome = null;
        [SerializeField]
        private SaraDialog saraDialogQuests = null;
        [SerializeField]
        private SaraDialog saraDialogQuestSelect = null;

        [SerializeField]
        private RectTransform questsMenu = null;

        public override TutorialID ID
        {
            get { return TutorialID.Step13; }
        }

        protected override void RegisterHooks()
        {
            Events.DinnerParties.OnDisplayed +=  OnDinnerPartyDisplayed;
        }

        private void OnDinnerPartyDisplayed(DinnerPartySession session)
        {
            // Plays only once Step12 has been played, so a dinner party displayed before that
            // tutorial does not start this one.
            if (TutorialSystem.Instance.HasPlayedTutorial(TutorialID.Step12))
            {
                Play();
            }
        }

        protected override IEnumerator PlayEnumerator()
        {   
            yield return WindowID.Main.Navigation.GetWindow().WaitForShown();
            
            // Replaces the player's party timer with a new timer built from a zero span and
            // created in the running state.
            PlayerData.LocalPlayer.Instance.SetPartyTimer(new Timers.PersistentTimer(TimeSpan.Zero, Timers.InitialTimerState.Running));
            
            yield return saraDialog.PlayDialogEnumerator(OnShowText);
            
            yield return WindowID.Main.Home.GetWindow().Open().WaitForShown();
            
            // Fetches the home tablet just opened above, typed as HomeTabletWindow, so its loading
            // can be polled.
            var homeTabletWindow = windowService.Reference.GetWindow<HomeTabletWindow>();
            
            HighlightSystem.Instance.Highlight((RectTransform)homeTabletWindow.transform, 0f);
            
            // Polls once per frame so the next dialog does not play over a tablet that is still
            // loading.
            while (!homeTabletWindow.IsLoaded())
            {
                yield return null;
            }
            
            yield return saraDialogHome.PlayDialogEnumerator(OnShowText);

            // DOComplete finishes any running tweens on the menu at once, so the highlight and
            // pointer below use its final position.
            yield return questsMenu.transform.DOComplete();

            HighlightSystem.Instance.Highlight(questsMenu, 15f);
            HighlightSystem.Instance.PointAt(questsMenu, PointDirection.Right, PointRectAnchor.Outside, 20f);

            // Quests must be generated before index 1 is read, and the list needs at least two
            // entries; Step14 reads the same index and checks ID 7.
            questService.Reference.GenerateQuests();

            var barryQuest = questService.Reference.CurrentQuests[1];
            barryQuest.SetQuestID(7);

            var objectiveSettings = new ObjectiveSettings(Gameplay.Objectives.ObjectiveType.RecipeQuest, 1);
            var recipeObjective = (Gameplay.Objectives.QuestRecipeObjective)objectiveSettings.CreateObjective();
            // Clearing first makes the recipe objective the only requirement, so Requirements[0]
            // below and in Step14 is that objective.
            barryQuest.Requirements.Clear();
            barryQuest.Requirements.Add(recipeObjective);
            recipeObjective.Recipe = Gameplay.Products.Recipes.Recipe.ApplePie;
            recipeObjective.TestAddProgress();
            
            // The tutorial never opens the quests window itself; it waits until the window is
            // shown by another path.
            var questsTableWindow = WindowID.Main.Quests.GetWindow() as QuestsTabletWindow;
            yield return questsTableWindow.WaitForShown();
            
            yield return HighlightSystem.Instance.HideEnumerator();
            
            HighlightSystem.Instance.TransparentHighlight(true);
            HighlightSystem.Instance.HidePointerImages();

            yield return new WaitForSeconds(1f);

            questsTableWindow.SelectQuest(barryQuest);
            
            yield return new WaitForSeconds(1f);
            
            yield return saraDialogQuests.PlayDialogEnumerator(OnShowText);
            
            // Requirements[0] is the recipe objective added above, so this finds its GUI in the
            // selected quest view.
            var objective = questsTableWindow.SelectedQuestView.GetObjectiveGUI(barryQuest.Requirements[0]);

            HighlightSystem.Instance.TransparentHighlight(false);
            HighlightSystem.Instance.Highlight((RectTransform)objective.transform, -20f);
            HighlightSystem.Instance.PointAt((RectTransform)objective.transform, PointDirection.Left, PointRectAnchor.Outside , 20f);

            yield return saraDialogQuestSelect.PlayDialogEnumerator(OnShowText);

            yield return HighlightSystem.Instance.HideEnumerator();
            HighlightSystem.Instance.HidePointerImages();
        }
    }
}
