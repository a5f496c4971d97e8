/*
 * Plays an audio reference when the product composition controller raises the step event chosen by
 * stepState; the other four callbacks return without playing. Play skips inactive objects, then
 * either plays once with audioDelay or starts a routine that waits audioDelay before playing. The
 * routine is used for looping or repeated playback. The looping path plays once, drives the last
 * played object's pitch from pitchChange for stopAfterTime seconds, then fades out over 0.25
 * seconds. The repeat path plays playCount times spaced by playIntervalTime.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using System.Collections;
using UnityEngine;

namespace Pelsara.Jalribex.Audio
{
    public class PlayAudioOnCompositionStep : MonoBehaviour,
        IOnProductComplete, IOnStepActivated, IOnStepDeactivate, IOnStepPlay, IOnStepReset
    {
        [SerializeField]
        private AudioItemReference audioItemReference = null;

        [SerializeField]
        private float audioDelay;

        [SerializeField]
        private bool isLooping;

        [SerializeField, HideIf("isLooping", false)]
        private AnimationCurve pitchChange = null;

        [SerializeField, HideIf("isLooping", false)]
        private float stopAfterTime = 1f;

        [SerializeField, HideIf("isLooping", true)]
        private int playCount = 1;

        [SerializeField, HideIf("isLooping", true)]
        private float playIntervalTime = 0.5f;

        private enum StepState
        {
            Reset,
            Activated,
            Play,
            Deactivated,
            ProductComplete
        }

        /// <summary>
        /// Selects which of the five callbacks triggers playback; defaults to step activation.
        /// </summary>
        [SerializeField]
        private StepState stepState = StepState.Activated;

        public void OnProductComplete(ProductCompositionController controller)
        {
            if (stepState == StepState.ProductComplete)
            {
                Play();
            }
        }

        public void OnStepActivated(ProductCompositionController controller)
        {
            if (stepState == StepState.Activated)
            {
                Play();
            }
        }

        public void OnStepDeactivate(ProductCompositionController controller)
        {
            if (stepState == StepState.Deactivated)
            {
                Play();
            }
        }

        public void OnStepPlay(ProductCompositionController controller)
        {
            if (stepState == StepState.Play)
            {
                Play();
            }
        }

        public void OnStepReset(ProductCompositionController controller)
        {
            if (stepState == StepState.Reset)
            {
                Play();
            }
        }

        private void Play()
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            // A single non-looping play hands the delay to the audio reference, while the other
            // cases wait in PlayEnumerator, so the delay applies once before the first play.
            if (isLooping || playCount > 1)
            {
                Routine.Start(PlayEnumerator());
            }
            else
            {
                audioItemReference.Play(audioDelay);
            }
        }

        private IEnumerator PlayEnumerator()
        {
            yield return new WaitForSeconds(audioDelay);

            if (isLooping)
            {
                yield return PlayLoopingEnumerator();
            }
            else
            {
                yield return PlayMultipleEnumerator();
            }
        }

        private IEnumerator PlayLoopingEnumerator()
        {
            audioItemReference.Play();
            float timePassed = 0f;
            // If stopAfterTime is zero or less the loop body never runs and the fade starts at
            // once.
            while (timePassed < stopAfterTime)
            {
                // The curve is sampled at normalized time from 0 up to just under 1; e.g.
                // stopAfterTime 2 with 0.5 s elapsed evaluates it at 0.25.
                audioItemReference.LastPlayedAudioObject.pitch = pitchChange.Evaluate(timePassed / stopAfterTime);
                timePassed += Time.deltaTime;
                yield return null;
            }

            // Only the object from the initial Play is faded; the loop never stops playback
            // earlier.
            audioItemReference.FadeOutLast(0.25f);
        }

        private IEnumerator PlayMultipleEnumerator()
        {
            // One WaitForSeconds instance is reused for every interval.
            var delay = new WaitForSeconds(playIntervalTime);
            audioItemReference.Play();

            int playedCount = 1;

            // The body runs at least once after the first play, giving playCount plays for any
            // count of 2 or more; e.g. playCount 3 plays at 0, one interval and two intervals
            // after the delay.
            do
            {
                yield return delay;
                audioItemReference.Play();
                playedCount++;
            }
            while (playedCount < playCount);
        }
    }
}
