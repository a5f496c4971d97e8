/*
 * Holds the ordered peeling steps, each with a swipe arrow direction and an angle. The step count
 * also serves as the action count. A uniform-turn flag lets callers ignore the per-step angles,
 * except the first one, which still gives the starting angle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Peeling
{
    [RequireComponent(typeof(Animation))]
    public class PeelSteps : MonoBehaviour, IHasActions
    {
        [SerializeField] private List<PeelStep> steps;

        [SerializeField, Tooltip("If true will not use the angle in swipe steps and turn 360/stepcount per step, will still use the first as starting angle")] 
        private bool turnAngleUniformPerSwipe = true;
        public bool TurnAngleUniformPerSwipe => turnAngleUniformPerSwipe;

        public PeelStep this[int i]
        {
            get { return steps[i]; }
        }
        public int Count => steps.Count;
        /// <summary>
        /// Reads the first step, so the list must hold at least one.
        /// </summary>
        public int StartingXAngle => steps[0].angle;

        public int ActionCount => Count;

        [System.Serializable]
        public class PeelStep
        {
            public SwipeArrowDirection swipeArrowDirection;
            public int angle;
        }
    }
}
