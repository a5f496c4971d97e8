/*
 * Starts or resumes the tutorial chain when the finish-loading transition ends. A player who has
 * not played this step gets their player data reset and the step played; a returning player either
 * resumes the last recorded tutorial or has kitchen visuals locked. The step resets local player
 * state and table visuals, runs the intro window and opening dialog, and takes the player through
 * avatar creation with back and close buttons disabled. It then shows the tutorial intro and
 * builds a preset six-guest dinner party with one tutorial recipe whose early minigames are
 * skipped.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using DevToDev;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface.Windows;
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.Gameplay.Locations.Camera;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.StateMachine;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.TableVisuals.Themes;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.Windows;
using Pelsara.Jalribex.Gameplay.Locations;
using SpilGames.Unity;
using System.Collections;
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
    public class Step1Tutorial : Tutorial
    {
        [SerializeField]
        private SaraDialog openingDialog = null;

        /// <summary>
        /// Static so the static helpers ResetTableVisuals and CreateDinnerPartyEnumerator can reach
        /// the services without an instance.
        /// </summary>
        private static ServiceReference<DinnerPartyService> dinnerPartyService;
        private static ServiceReference<CameraController> cameraController;
        private static ServiceReference<IWindowService> windowService;

        public override TutorialID ID
        {
            get { return TutorialID.Step1; }
        }

        protected override void RegisterHooks()
        {
            Transition<FinishLoadingTransition>.OnEndTransitionEvent += OnGameLoaded;
        }

        private void OnGameLoaded()
        {
            if (HasPlayed)
            {
                // Resuming happens only when the no-argument HasPlayedTutorial check is false;
                // when it is true, kitchen visuals are locked and nothing is played.
                if (!TutorialSystem.Instance.HasPlayedTutorial())
                {
                    var lastTutorialID = TutorialSystem.Instance.GetLastTutorialID();

                    // With no recorded last tutorial, this step's own ID is used, so Step1 is
                    // played again.
                    if (lastTutorialID == null)
                    {
                        lastTutorialID = ID;
                    }

                    // Resuming at step 13, for example, locks kitchen visuals first, while
                    // resuming at step 3 leaves them unlocked.
                    if (lastTutorialID.StepNumber > 10)
                    {
                        PlayerData.LocalPlayer.Instance.Locks.LockKitchenVisuals();
                    }

                    var tutorial = TutorialSystem.Instance.GetTutorialByID(lastTutorialID);

                    if (tutorial != null)
                    {
                        tutorial.Play();    
                    }
                }
                else
                {
                    PlayerData.LocalPlayer.Instance.Locks.LockKitchenVisuals();
                }
            }
            else
            {
                // Only a player who has not played this step has their player data reset before it
                // starts.
                Spil.Instance.ResetPlayerData();
                Play();
            }
        }

        protected override IEnumerator PlayEnumerator()
        {
            cameraController.Reference.MoveToCameraID(LocationID.CameraIDs.SectionOverviewIDs.Door);
            
            // Player state and table visuals are reset before any window opens.
            LocalPlayer.Instance.ResetAtTutorialStart();
            ResetTableVisuals();
            
            PhoneGUI.Instance.ShowFloatingNotifications(false);
            
            yield return WindowID.Main.TutorialOutro.GetWindow().Open();
            tutorialEventTracker.Track();

            var tutorialOutroWindow = windowService.Reference.GetWindow<TutorialOutroWindow>();
            
            tutorialOutroWindow.ShowIntro();
            
            yield return new WaitForSeconds(3.5f);
            
            yield return openingDialog.PlayDialogEnumerator(OnShowText);
            
            yield return WindowID.Main.TutorialOutro.GetWindow().Close();
            
            yield return WindowID.Main.AvatarCreation.GetWindow().Open().WaitForShown();
            tutorialEventTracker.Track();
            
            var header = windowService.Reference.GetWindow<TabletHeaderWindow>();
            
            // Back and close buttons are disabled only while avatar creation is open and are
            // restored once it is hidden, so the player cannot leave it early.
            windowService.Reference.SetAllowBackButton(false);
            header.SetCloseButtons(false);
            
            yield return WindowID.Main.AvatarCreation.GetWindow().WaitForHidden();
            
            windowService.Reference.SetAllowBackButton(true);
            header.SetCloseButtons(true);

            // Opens the intro window, waits until it is shown, and then waits until it is hidden
            // again.
            yield return WindowID.Main.TutorialIntro.GetWindow().Open().WaitForShown();
            yield return WindowID.Main.TutorialIntro.GetWindow().WaitForHidden();

            PhoneGUI.Instance.Hide(false);
            // The phone stays hidden and locked while the dinner party is built, and is unlocked
            // only after loading finishes.
            PhoneGUI.Instance.SetLock(true);

            yield return CreateDinnerPartyEnumerator();
            
            PhoneGUI.Instance.SetLock(false);
        }

        public static void ResetTableVisuals()
        {
            var tableVisualsController = LocationID.DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>();
            var tableVisualsData = new TableVisualsData(TableTheme.Empty);
            
            PlayerData.LocalPlayer.Instance.SetTableVisualsData(tableVisualsData);
            tableVisualsController.Reset(true);
        }

        public static IEnumerator CreateDinnerPartyEnumerator()
        {
            // Adds guests 0 to 5 from the service's list, so the list must hold at least six
            // guests.
            var session = new DinnerPartySession();

            for (int i = 0; i < 6; i++)
            {
                session.AddGuest(dinnerPartyService.Reference.Guests[i]);
            }

            // Obtains one Level3 ingredient bag, matching the Level3 quality of the recipe added
            // next.
            yield return Item<IngredientQualityType, IngredientBagItem>.GetItem(IngredientQualityType.Level3).ObtainEnumerator(1, "Step1Tutorial", TrackLocation.Tutorial);

            session.AddRecipe(new SelectedRecipe(Recipe.TutorialRecipe, IngredientQualityType.Level3, RecipeCompletionStatus.InProgress));
            dinnerPartyService.Reference.StartSession(session);
            
            // RunningRecipes[0] is expected to be the tutorial recipe started by StartSession
            // above. Sorting, mixing, kneading and rolling are skipped, while grating and slicing
            // are only hidden.
            var recipeController = RecipeService.Instance.RunningRecipes[0];
            recipeController.SkipStep(Gameplay.Minigames.MinigameID.IngredientSorting, true);
            recipeController.SkipStep(Gameplay.Minigames.MinigameID.Mixing, true);
            recipeController.SkipStep(Gameplay.Minigames.MinigameID.Kneading, true);
            recipeController.SkipStep(Gameplay.Minigames.MinigameID.Rolling, true);
            recipeController.HideStep(Gameplay.Minigames.MinigameID.Grating);
            recipeController.HideStep(Gameplay.Minigames.MinigameID.Slicing);

            yield return LoadingOverlay.Instance.LoadGlobalLoadablesEnumerator();
        }

        /// <summary>
        /// Public wrapper that lets other code record a tutorial event through this step's tracker.
        /// </summary>
        public void TrackTutorial()
        {
            tutorialEventTracker.Track();
        }
    }
}
