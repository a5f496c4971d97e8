/*
 * Base for objectives that complete after a number of occurrences. Subclasses call Obtain from
 * their event handlers. Obtain raises the counter, caps it at requiredCount and fires the progress
 * event, which in Objective also fires completion once ObtainedCount reaches RequiredCount.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
    public abstract class CountableObjective : Objective, ICountableObjective
    {
        [SerializeField]
        protected int requiredCount;
        [SerializeField]
        protected int obtainedCount;
        public int RequiredCount
        {
            get { return requiredCount; }
        }
        public int ObtainedCount
        {
            get { return obtainedCount; }
        }
        public override bool HasProgress
        {
            get
            {
                // A target of 1 or less reports no progress, since there is no partial state
                // between nothing and done.
                return this.requiredCount > 1;
            }
        }
        public override float Progress
        {
            get
            {
                // Example: 1 obtained of 4 required gives 0.25.
                return Mathf.Clamp01(obtainedCount / (float)requiredCount);
            }
        }
        public override bool IsCompleted
        {
            get
            {
                return obtainedCount >= requiredCount;
            }
        }
        protected void Obtain(int count = 1)
        {
            obtainedCount += count;
            // Clamp example: required 5, obtained 4, Obtain(3) gives 7, which is stored as 5.
            obtainedCount = Mathf.Min(requiredCount, obtainedCount);
            // Only positive counts raise the progress event.
            if (count > 0)
            {
                DispatchProgressUpdatedEvent();
            }
        }
        protected override void ReadSettings(Sheets.ObjectiveSettings settings)
        {
            requiredCount = settings.Amount;
        }
        public override string ToString()
        {
            return this.Type + " - " + this.ProgressAsCounterString;
        }
        protected string ProgressAsCounterString
        {
            get
            {
                return obtainedCount + "/" + requiredCount;
            }
        }
        public override void TestAddProgress()
        {
            Obtain();
        }
    }
}
