/*
 * Saves the game state as one object under a single user-data key and restores it at startup.
 * Start waits for dependencies and then five frames before Load reads the stored object. If
 * nothing is stored, or DevelopmentConfig.SkipLoadingRecipes is set, the service is marked loaded
 * at once. Otherwise a routine restores recipes with Time.timeScale set to restoreTimeScaleFactor.
 * OnLoadingFinished then restores the tutorial, dish inventory and dinner party, resets time to 1
 * and reports initialization. Save writes the same four parts back into gameStateData, but it does
 * nothing before loading has finished or while clearing.
 */
using FullSerializer;
using Pelsara.Framework.Core;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Time;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserData;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Loading;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.Tools;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;

namespace Pelsara.Jalribex.GameState
{
    [TweakableClass("General")]
    [DependsOn(typeof(PlayerData.LocalPlayer))]
    [DependsOn(typeof(IUserDataService))]
    [DependsOn(typeof(RecipeService))]
    [DependsOn(typeof(DinnerPartyService))]
    [DependsOn(typeof(MinigameService))]
    [DependsOn(typeof(ITimeScaleController))]
    public class GameStateService : MonoBehaviour
    {
        /// <summary>
        /// The whole game state lives under this one key. Clear overwrites it with null, and Load
        /// then treats the game as new.
        /// </summary>
        public const string STORAGE_KEY = "GameState";

        private ServiceReference<IUserDataService> userDataService;
        private ServiceReference<RecipeService> recipeService;
        private ServiceReference<DinnerPartyService> dinnerPartyService;
        private ServiceReference<DishInventoryService> dishInventoryService;
        private ServiceReference<MinigameService> minigameService;
        private ServiceReference<ITimeScaleController> timeScaleService;

        /// <summary>
        /// Time scale used only while the recipe-loading routine runs. OnLoadingFinished sets it
        /// back to 1.
        /// </summary>
        [SerializeField]
        private float restoreTimeScaleFactor;

        #region Public Methods

        protected virtual void Start()
        {
            // Loading starts five frames after the dependencies report ready.
            this.WaitForDependencies(delegate
            {
                Routine.WaitForNumberOfFrames(5, this.Load);
            });
        }

        private void OnApplicationQuit()
        {
            // Unity's overloaded null check means a destroyed component compares equal to null, so
            // no save is attempted from one.
            if (this != null)
            {
                this.Save();
            }
        }

        private void OnApplicationPause(bool pause)
        {
            if (this == null)
            {
                return;
            }

            // Pausing saves. Resuming only dispatches OnGameResumed and does not reload anything.
            if (pause)
            {
                this.Save();
            }
            else
            {
                Events.GameState.OnGameResumed.Dispatch();
            }
        }

        [TweakAction]
        public void Save()
        {
            // Set by Clear, so the save from OnApplicationQuit cannot write state back after the
            // key has been wiped.
            if (this.isClearing)
                return;

            // Until loading has finished, gameStateData holds nothing restored, and saving would
            // overwrite the stored game with it.
            if (!this.hasLoaded)
                return;

            if (this.gameStateData == null)
            {
                // Needed on a fresh game, where Load left gameStateData null.
                this.gameStateData = new GameStateData();
            }

            // Each service fills its own part of gameStateData by ref. The order here does not
            // matter because the parts are independent.
            this.recipeService.Reference.SaveTo(ref this.gameStateData.recipeService);
            this.dinnerPartyService.Reference.SaveTo(ref this.gameStateData.dinnerPartyService);
            this.dishInventoryService.Reference.SaveTo(ref this.gameStateData.dishInventoryService);
            TutorialSystem.Instance.SaveTo(ref this.gameStateData.tutorialService);

            Debug.Log("Saving gamestate (recipes running: " + this.gameStateData.recipeService.runningRecipes.Count + ")");
            this.userDataService.Reference.SetObject(STORAGE_KEY, this.gameStateData);
        }

        [TweakAction]
        private void Log()
        {
            // Saves first so the printed JSON matches what was just stored. A failed
            // FullSerializer serialization is logged as an exception, not thrown.
            this.Save();

            fsSerializer serializer = new fsSerializer();
            fsData data;
            fsResult result = serializer.TrySerialize(this.gameStateData, out data);
            if (result.Succeeded)
            {
                Debug.Log(fsJsonPrinter.PrettyJson(data));
            }
            else
            {
                Debug.LogException(result.AsException);
            }
        }

        public bool HasLoaded
        {
            get
            {
                return this.hasLoaded;
            }
        }

        #endregion

        /// <summary>
        /// Becomes true either right away in Load, when there is nothing to restore, or in
        /// OnLoadingFinished after every part has been restored.
        /// </summary>
        private bool hasLoaded;

        #region Load

        private bool isClearing;

        [TweakAction]
        private void Clear()
        {
            // Clear is a tweak-panel action that wipes the stored state and quits the app.
            this.isClearing = true;
            this.gameStateData = null;
            this.userDataService.Reference.SetObject(STORAGE_KEY, this.gameStateData);
            Application.Quit();
        }

        private GameStateData gameStateData;

        private void Load()
        {
            this.userDataService.Reference.GetObject<GameStateData>(STORAGE_KEY, ref this.gameStateData);

            // Null means no stored state, so the services keep their initial state. The
            // development flag forces the same path even when data exists.
            bool restoreToInitial = this.gameStateData == null;
            if (DevelopmentConfig.SkipLoadingRecipes)
            {
                restoreToInitial = true;
                Debug.LogWarning("Skip loading recipes as DevelopmentConfig.SkipLoadingRecipes == true");
            }
              
            if (restoreToInitial)
            {
                this.hasLoaded = true;
                // On this path nothing is restored, so initialization is reported in the same
                // frame.
                InitializationSystem.SetSystemInitialized(typeof(GameStateService));
            }
            else
            {
                Time.timeScale = this.restoreTimeScaleFactor;

                // Recipes load through an enumerator routine, which can span several frames. The
                // other parts wait for its end event.
                Routine r = Routine.Start(this.recipeService.Reference.LoadFromEnumerator(this.gameStateData.recipeService));
                r.OnEndedEvent += this.OnLoadingFinished;
            }
        }

        private void OnLoadingFinished()
        {
            // These three parts load only after recipes have finished, and in this order.
            TutorialSystem.Instance.LoadFrom(this.gameStateData.tutorialService);
            this.dishInventoryService.Reference.LoadFrom(this.gameStateData.dishInventoryService);
            this.dinnerPartyService.Reference.LoadFrom(this.gameStateData.dinnerPartyService);

            // Both the engine time scale and the time-scale service are reset, undoing
            // restoreTimeScaleFactor.
            Time.timeScale = 1.0f;
            this.timeScaleService.Reference.SetTimeScale(1.0f);

            // The loaded event fires before hasLoaded is set, so any Save that a listener calls
            // synchronously returns without saving.
            this.DispatchOnGameStateLoadedEvent();


            this.hasLoaded = true;

            // Wait until everybody is saved
            Routine.WaitForNumberOfFrames(5, () =>
            {
                InitializationSystem.SetSystemInitialized(typeof(GameStateService));
            });

        }

        private void DispatchOnGameStateLoadedEvent()
        {
            Events.GameState.OnLoaded.Dispatch();
        }

        #endregion
    }
}
