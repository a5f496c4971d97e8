/*
 * Drives a countdown that lowers the displayed score and removes stars as time passes. Initialize
 * stores the settings, fills the bar, places each star holder at the height of its threshold, and
 * restores the stars and particles. Activate then starts TimerEnumerator, which on each unpaused
 * frame shrinks timeLeft and calls UpdateProgress to refresh the score text, the bar and the
 * stars. Paused, TimePassed and the score all derive from timeLeft and the shared settings, so
 * Initialize must come before Activate. Deactivate stops the routine and the counter sound but
 * leaves timeLeft as it was.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
    public class TimeBasedScoreAndFillingStarsGUI : MonoBehaviour
    {
        [SerializeField] private Text scoreText;
        [SerializeField] private ScaleByProgress heightByProgress;

        [SerializeField] [ElementName("Star", StartIndexOffset = 1)] private Image[] stars = new Image[3];

        [SerializeField] [ElementName("Star Holder", StartIndexOffset = 1)] private RectTransform[] starsRectTransforms = new RectTransform[3];

        [SerializeField] [ElementName("Star", StartIndexOffset = 1)] private ParticleSystem[] particleSystems = new ParticleSystem[3];

        /// <summary>
        /// These are the lowest and highest anchored y values a star holder can get, and
        /// SetStarHeight maps each star's fraction between them.
        /// </summary>
        [SerializeField] private float minimumStarHeight = -149;

        [SerializeField] private float maximumStarHeight = 373f;

        [Range(0f, 1f)] [SerializeField] private float testTimeNormalized;

        [SerializeField] private AudioItemReference scoreCounterAudio;
        [SerializeField] private AudioItemReference starDownAudio;
        [SerializeField] private AudioItemReference scoreCounterFinishAudio;

        private TimeBasedScoreSettings settings;
        private float timeLeft;
        private bool paused;
        private Routine timerRoutine;

        public float TimeLeft
        {
            get { return timeLeft; }
        }

        public bool Paused
        {
            get { return paused; }
            set
            {
                paused = value;

                // The ticking counter sound is silenced while paused and started again on resume.
                if (paused)
                {
                    scoreCounterAudio.StopLast();
                }
                else
                {
                    scoreCounterAudio.Play(0f);
                }
            }
        }

        private float NormalizedProgress
        {
            // Runs from 1 at the start down to 0 when time is up; for example, 15 of 60 seconds
            // left gives 0.25.
            get { return timeLeft / settings.TotalDuration; }
        }

        public void Initialize(TimeBasedScoreSettings settings)
        {
            this.settings = settings;

            heightByProgress.Progress = 1f;

            InitializeStars();

            scoreText.text = Mathf.RoundToInt(settings.MaximumScore).ToString();
        }

        private void InitializeStars()
        {
            for (int i = 0; i < starsRectTransforms.Length; i++)
            {
                RectTransform starsRectTransform = starsRectTransforms[i];
                int star = i + 1;

                SetStarHeight(starsRectTransform, star);
                starsRectTransform.gameObject.SetActive(true);
            }

            foreach (ParticleSystem particleSystem in particleSystems)
            {
                particleSystem.Reset();
                particleSystem.gameObject.SetActive(false);
            }

            foreach (Image img in stars)
            {
                img.gameObject.SetActive(true);
                img.transform.localScale = Vector3.one;
                Color c = img.color;
                c.a = 1f;
                img.color = c;
            }
        }

        private void SetStarHeight(RectTransform starsRectTransform, int star)
        {
            float starFraction = 1f - settings.GetStarFraction(star);

            float totalStarOffset = maximumStarHeight - minimumStarHeight;
            // With the defaults the span is 373 - (-149) = 522, so a starFraction of 0.75 gives
            // 522 * 0.75 - 149 = 242.5. A starFraction of 1 maps to 373 and 0 maps to -149, and
            // the clamp keeps results in that range.
            float height = Mathf.Clamp(totalStarOffset * starFraction - Mathf.Abs(minimumStarHeight), minimumStarHeight,
                maximumStarHeight);

            starsRectTransform.anchoredPosition = new Vector2(starsRectTransform.anchoredPosition.x, height);
        }

        public void Activate()
        {
            timerRoutine = Routine.Start(TimerEnumerator());
        }

        private void UpdateProgress()
        {
            // Runs every unpaused frame. The star checks can repeat each frame because DisableStar
            // only acts on a star that is still shown and not already fading.
            scoreText.text = Mathf.RoundToInt(settings.GetScoreByTimePassed(TimePassed)).ToString();
            heightByProgress.Progress = NormalizedProgress;

            if (TimePassed > settings.ThreeStarDuration)
            {
                DisableStar(star: 3);
            }

            if (TimePassed > settings.TwoStarDuration)
            {
                DisableStar(star: 2);
            }

            if (TimePassed > settings.OneStarDuration)
            {
                DisableStar(star: 1);
            }
        }

        private void DisableStar(int star)
        {
            int index = star - 1;


            // The IsTweening check on the Image stops the fade from restarting while it runs. Once
            // the fade completes the star is inactive, so each star's effect and sound play once
            // per Initialize.
            if (stars[index].gameObject.activeInHierarchy && !DOTween.IsTweening(stars[index]))
            {
                stars[index].transform.DOScale(1.5f, duration: 0.5f);
                stars[index].DOFade(0f, duration: 0.5f).OnComplete(() => { stars[index].gameObject.SetActive(false); });


                particleSystems[index].gameObject.SetActive(true);
                particleSystems[index].Play();

                starDownAudio.Play(0f);
            }
        }

        private IEnumerator TimerEnumerator()
        {
            timeLeft = settings.TotalDuration;

            scoreCounterAudio.Play(0f);

            while (timeLeft > 0f)
            {
                if (!paused)
                {
                    float timeMultiplier = 1f;

                    // Before the tutorial has been played, the timer runs at a third of real
                    // speed: one real second removes only about 0.33 seconds.
                    if (!SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial())
                    {
                        timeMultiplier = 3f;
                    }

                    // Using unscaled time keeps the countdown independent of Time.timeScale.
                    timeLeft -= Time.unscaledDeltaTime / timeMultiplier;

                    // The clamp keeps TimePassed from exceeding TotalDuration, so the final
                    // UpdateProgress shows the state at exactly zero.
                    if (timeLeft < 0f)
                    {
                        timeLeft = 0f;
                    }

                    UpdateProgress();
                }

                yield return null;
            }

            scoreCounterAudio.StopLast();

            scoreCounterFinishAudio.Play(0f);
        }

        public float TimePassed
        {
            get { return settings.TotalDuration - timeLeft; }
        }

        public void Deactivate()
        {
            scoreCounterAudio.StopLast();

            if (timerRoutine != null)
            {
                timerRoutine.Stop();
            }
        }
    }
}
