using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    /// <summary>
    /// Objectives represent a goal that the player must acquire to unlock a specific milestone.
    /// They can be a 'countable' objective
    /// For example, in order to unlock the second quality level, the player must first complete
    /// 'x' coffee apps.
    /// </summary>
    public abstract class SingleObjective : Objective
    {
        [SerializeField]
        private bool isCompleted;

        /// <summary>
        /// There is no partial progress: Progress is either 0 or 1.
        /// </summary>
        public override bool HasProgress { get { return false; } }

        public override float Progress { get { return isCompleted ? 1 : 0; } }

        public override bool IsCompleted { get { return isCompleted; } }

        protected void Complete()
        {
            // Complete can be called repeatedly. The completed event is dispatched only on the
            // first change from false to true.
            var oldIsCompleted = isCompleted;

            isCompleted = true;

            if (!oldIsCompleted)
                DispatchCompletedEvent();
        }

        public override void TestAddProgress()
        {
            Complete();
        }
    }
}
