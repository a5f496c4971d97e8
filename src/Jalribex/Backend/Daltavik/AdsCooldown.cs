/*
 * Keeps one PersistentTimer per AdReason and answers whether a reason is out of cooldown. A reason
 * with no timer counts as free.
 */
namespace Pelsara.Jalribex.Backend.Daltavik
{
    using Pelsara.Framework.TweakPanel;
    using Pelsara.Jalribex.Timers;
    using System.Collections.Generic;
    using UnityEngine;

    public class AdsCooldown
    {
        [SerializeField]
        private Dictionary<AdReason, PersistentTimer> cooldownTimers = new Dictionary<AdReason, PersistentTimer>();

        public bool CanShowAd (AdReason reason)
        {
            var timer = GetTimer(reason);
            return timer == null || timer.IsFinished;
        }

        public PersistentTimer GetTimer(AdReason reason)
        {
            PersistentTimer timer;
            if(cooldownTimers.TryGetValue(reason, out timer))
            {
                return timer;
            }
            return null;
        }

        /// <summary>
        /// Returns the seconds left on the timer, or 0 when no timer exists or it has finished.
        /// </summary>
        public float GetCurrentCooldown(AdReason reason)
        {
            var timer = GetTimer(reason);
            if(timer == null || timer.IsFinished)
            {
                return 0;
            }
            return timer.RemainingTimeAsSeconds;
        }

        /// <summary>
        /// Replaces any existing timer for the reason with a new one that starts running at once,
        /// so the full duration begins again.
        /// </summary>
        public void UpdateCooldown(AdReason reason, float cooldownDuration)
        {
            cooldownTimers[reason] = new PersistentTimer(cooldownDuration.ToTimeSpan(), InitialTimerState.Running);
        }

        public void Clear()
        {
            cooldownTimers.Clear();
        }
    }
}
