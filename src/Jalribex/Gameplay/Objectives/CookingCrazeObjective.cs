/*
 * Counts activations of craze mode. Each craze event adds one through Obtain until the required
 * count from the settings is reached, and GenerateContent has nothing to choose.
 */
using Pelsara.Jalribex.Gameplay.Minigames;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public class CookingCrazeObjective : CountableObjective
    {
        public override ObjectiveType Type
        {
            get
            {
                return ObjectiveType.CookingCraze;
            }
        }
        protected override void GenerateContent()
        {
        }
        public override string Description
        {
            get
            {
                return string.Format("Activate {0} craze mode", RequiredCount);
            }
        }
        protected override void RegisterEvents()
        {
            Events.Minigames.OnCookingCraze += OnCookingCraze;
        }
        protected override void UnregisterEvents()
        {
            Events.Minigames.OnCookingCraze -= OnCookingCraze;
        }
        /// <summary>
        /// The minigame ID is not checked, so every activation counts whatever minigame raised it.
        /// </summary>
        private void OnCookingCraze(MinigameID minigameID)
        {
            Obtain();
        }
    }
}
