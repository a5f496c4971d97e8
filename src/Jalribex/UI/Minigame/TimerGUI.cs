/*
 * Shows a time value in a Text component, either counting down to zero or counting up without end.
 * A Routine started with StartTimer and ended with StopTimer drives the count. Every write to Time
 * refreshes the text.
 */
using Pelsara.Framework.Routines;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
    [RequireComponent(typeof(Text))]
    public class TimerGUI : MonoBehaviour
    {
        [SerializeField] private TimerType type;

        private float timeLeft;

        private Text textComponent;

        private Routine timerRoutine;

        public float Time
        {
            get { return timeLeft; }
            set
            {
                timeLeft = value;

                UpdateText();
            }
        }

        public bool Running
        {
            // False before the first start and after the routine ends, for example when a
            // countdown reaches zero.
            get { return timerRoutine != null && !timerRoutine.Ended; }
        }

        private void Awake()
        {
            textComponent = GetComponent<Text>();
            UpdateText();
        }

        public void StartTimer()
        {
            if (Running)
            {
                return;
            }

            // Clears a finished routine before starting a new one.
            StopTimer();

            timerRoutine = Routine.Start(TimerRoutine());
        }

        public void StopTimer()
        {
            if (timerRoutine != null)
            {
                timerRoutine.Stop();
                timerRoutine = null;
            }
        }

        private System.Collections.IEnumerator TimerRoutine()
        {
            if (type == TimerType.Decrease)
            {
                while (Time > 0f)
                {
                    // Uses scaled delta time, so the count slows or stops with Time.timeScale.
                    Time -= UnityEngine.Time.deltaTime;

                    yield return null;
                }

                // Any overshoot below zero is snapped back to exactly zero.
                Time = 0f;
            }
            else
            {
                while (true)
                {
                    Time += UnityEngine.Time.deltaTime;

                    yield return null;
                }
            }
        }

        private void UpdateText()
        {
            // Time can be set before Awake has fetched the Text; in that case Awake fills in the
            // text.
            if (textComponent == null)
            {
                return;
            }

            textComponent.text = timeLeft.TimeToStringMSS();
        }
    }
}
