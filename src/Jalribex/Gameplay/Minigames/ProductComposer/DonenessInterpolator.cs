/*
 * Drives the doneness of every IDonenessHandler under a GameObject from a persistent timer.
 * Construction through InterpolateDoneness collects the handlers, sets 0 and starts a routine that
 * copies the timer's normalised time each frame until it finishes, then sets 1.
 */
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Timers;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public class DonenessInterpolator
    {
        private IDonenessHandler[]  handlers;
        private PersistentTimer     timer;

        private float donenessValue = 0f;
        public float DonenessValue
        {
            get
            {
                return donenessValue;
            }
            set
            {
                SetDonenessValue(value);
            }
        }

        private DonenessInterpolator(GameObject gameObject, PersistentTimer timer)
        {
            // Includes inactive children. With no handlers the constructor returns early, storing
            // no timer and starting no routine.
            handlers = gameObject.GetComponentsInChildren<IDonenessHandler>(true);
            if (handlers.Length == 0)
                return;

            this.timer = timer;

            SetDonenessValue(0f);
            Pelsara.Framework.Routines.Routine.Start(InterpolationEnumerator());
        }

        public static DonenessInterpolator InterpolateDoneness(GameObject gameObject, PersistentTimer timer)
        {
            return new DonenessInterpolator(gameObject, timer);
        }

        /// <summary>
        /// Pushes the value to every collected handler and can also be called directly to override
        /// the timer.
        /// </summary>
        public void SetDonenessValue(float value)
        {
            donenessValue = value;
            for (int i = 0; i < handlers.Length; i++)
            {
                handlers[i].DonenessValue = donenessValue;
            }
        }

        private IEnumerator InterpolationEnumerator()
        {
            SetDonenessValue(0f);
            while(!timer.IsFinished)
            {
                SetDonenessValue(timer.NormalizedTime);
                yield return null;
            }
            SetDonenessValue(1f);
        }
    }
}
