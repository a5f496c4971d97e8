/*
 * Counts plays of one minigame chosen at random. GenerateContent collects the minigames reachable
 * from available recipes. Each minigame-ended event for that same minigame then adds one through
 * Obtain, until the required count from settings is reached.
 */
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class PlayMinigameObjective : CountableObjective
    {
        [SerializeField]
        private MinigameID minigame;
        /// <summary>
        /// Uses the chosen minigame's texture rather than the per-type default.
        /// </summary>
        public override LoadableTexture QuestGUITexture
        {
            get { return minigame.GUITexture; }
        }
        public override ObjectiveType Type
        {
            get
            {
                return ObjectiveType.PlayMinigame;
            }
        }
        protected override void GenerateContent()
        {
            // Walks the available recipes and their dependencies and keeps only dependencies with
            // a minigame. Duplicates are removed, so a minigame used by several recipes is not
            // weighted more heavily in the random pick.
            MinigameID[] availableMinigames = Recipe.Values.Where(r => r.IsAvailable).SelectMany(r => r.Dependencies).Where(d => d.HasMinigame).Select(d => d.MinigameID).Distinct().ToArray();
            minigame = availableMinigames.Random();
        }
        public override string Description
        {
            get
            {
                return string.Format("Play {0} {1}", RequiredCount, minigame.DisplayName);
            }
        }
        protected override void RegisterEvents()
        {
            Events.Minigames.OnEnd += OnMinigameEnded;
        }
        protected override void UnregisterEvents()
        {
            Events.Minigames.OnEnd -= OnMinigameEnded;
        }
        /// <summary>
        /// The parameter shadows the field, so the comparison uses this.minigame for the chosen
        /// target.
        /// </summary>
        private void OnMinigameEnded(MinigameID minigame)
        {
            if (minigame == this.minigame)
            {
                Obtain();
            }
        }
        public override string ToString()
        {
            return Type + " (" + minigame + ") - " + ProgressAsCounterString;
        }
    }
}
