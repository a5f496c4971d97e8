/*
 * Shows a score and three stars that fill in turn as the score passes each threshold from the star
 * settings. Initialize must run before Score is set, because filling reads those thresholds. In
 * play mode a score change builds one DOTween sequence that fills the changed stars one after
 * another, pops in any star that becomes full, and loops a counter sound until the sequence ends.
 * In the editor the same change is applied instantly, and WaitForScoreCompletion lets callers wait
 * for the sequence.
 */
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Jalribex.Sheets;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Minigame
{
	public class ScoreAndFillingStarsGUI : MonoBehaviour
	{
		[SerializeField]
		private UnityEngine.UI.Text scoreText;

		[SerializeField]
		private Image[] starsBackground = new Image[3];

		[SerializeField, ElementName("Star", StartIndexOffset = 1)]
		private Image[] stars = new Image[3];

		[SerializeField, ElementName("Star", StartIndexOffset = 1), FormerlySerializedAs("particles")]
		private ParticleSystem[] particleSystems = new ParticleSystem[3];

		[SerializeField, Range(0f, 400f)]
		private float scoreInEditor;

        [SerializeField] ScoreStarSettings testSettings = new ScoreStarSettings(100, 200, 300);

		private ScoreStarSettings settings;
		private Sequence currentSequence;
		private AudioObject scoreCounterAudio;

		private float score;

		private int ScoreAsInt
		{
			get { return Mathf.RoundToInt(this.score); }
		}

		public void Initialize(ScoreStarSettings settings)
		{
			this.score = 0;
            if (this.scoreText != null)
            {
                this.scoreText.text = this.ScoreAsInt.ToString();
            }
            this.settings = settings;
			this.UpdateScoreAndStars(0, true);
			// Particle objects are deactivated with playOnAwake on, so switching them on later
			// from the sequence starts them; Stop and a tiny Simulate reset any earlier playback.
			for (var i = 0; i < this.particleSystems.Length; i++)
			{
				if (this.particleSystems[i] == null)
					continue;
				this.particleSystems[i].gameObject.SetActive(false);
				this.particleSystems[i].playOnAwake = true;
				this.particleSystems[i].Stop();
				this.particleSystems[i].Simulate(0.0001f);
			}
		}

		public System.Collections.IEnumerator ShowEnumerator()
		{
			Tweener lastTween = null;
			for (var i = 0; i < this.starsBackground.Length; i++)
			{
				var starBackground = this.starsBackground[i];
				starBackground.transform.localScale = new Vector3(0, 0, 0);
				// Backgrounds start at zero scale and grow in with a 0.1 second stagger each; the
				// routine waits only on the last one, which ends latest.
				lastTween = starBackground.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack).SetDelay(0.1f * i);
			}

			this.gameObject.SetActive(true);

			if (lastTween != null)
				yield return lastTween.WaitForCompletionEnumerator();
		}

		public float Score
		{
			get { return this.score; }
			set	{ this.UpdateScoreAndStars(value, !Application.isPlaying); }
		}

		public int StarCount
		{
			get { return this.settings.GetStarCountFromScore(this.Score); }
		}

		private void UpdateScoreAndStars(float newScore, bool instant = false)
		{
			if (float.IsNaN(newScore))
			{
				Debug.LogWarning("Tried to set NaN as new score");
				return;
			}
			// NaN is rejected above and leaves the old state; negative scores are stored as 0.
			this.score = Mathf.Max(0f, newScore);

			// A new score replaces any running sequence, so only the latest change animates.
			if (this.currentSequence != null)
			{
				this.currentSequence.Kill();
				this.currentSequence = null;
			}

			this.StopStarCounterAudio();
			if (!instant)
			{
				this.scoreCounterAudio = AudioController.Play("game_score_star_counter_loop");
				this.currentSequence = DOTween.Sequence();
			}

			for (var i = 0; i < this.stars.Length; i++)
			{
				// Star i fills across the span from the previous threshold to its own, and star 0
				// from 0. With thresholds 100 and 200, a score of 150 fills star 0 fully and star
				// 1 to (150 - 100) / (200 - 100) = 0.5.
				var starMin = i <= 0 ? 0f : this.settings.GetStarScoreThreshold(i - 1);
				var starMax = this.settings.GetStarScoreThreshold(i);

				var normalized = (newScore - starMin) / (starMax - starMin);

				normalized = Mathf.Clamp01(normalized);

				var star = this.stars[i];
				if (instant)
				{
					star.fillAmount = normalized;
				}
				else
				{
					// Stars whose fill is unchanged add nothing, so an already full star does not
					// pop or sound again.
					if (star.fillAmount != normalized)
					{
						star.DOKill();
						// Appended, not joined, so stars fill one after another at 0.4 seconds
						// each.
						this.currentSequence.Append(star.DOFillAmount(normalized, 0.4f).SetEase(Ease.Linear));

						var particleSystem = this.particleSystems[i];
						if (normalized >= 1 && particleSystem != null)
						{
							// The lambdas capture the per-iteration star and particleSystem
							// locals, so each callback acts on its own star.
							this.currentSequence.AppendCallback(() =>
							{
								star.transform.localScale = new Vector3(4, 4, 4);
								star.color = new UnityEngine.Color(1, 1, 1, 0);
								star.transform.localEulerAngles = new Vector3(0, 0, 359);
								star.transform.DOScale(1, 0.5f).SetEase(Ease.OutBounce);
								star.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f, RotateMode.FastBeyond360);
								star.DOFade(1, 0.2f); 
							});
							this.currentSequence.AppendCallback(() =>
							{
                                particleSystem.gameObject.SetActive(true);
							});
							this.currentSequence.AppendInterval(0.1f);
							// Called while the sequence is being built, so the sound plays at once
							// rather than when this star's fill is reached.
							this.PlayStarCompleteSound(i + 1);
						}
					}
				}
			}

			this.UpdateScoreText(instant);

			// In instant mode there is no sequence: it was cleared above and only recreated when
			// not instant.
			if (!instant)
			{
				this.currentSequence.AppendCallback(this.SequenceComplete);
				this.currentSequence.Play();
			}
		}

		private void PlayStarCompleteSound(int starComplete)
		{
			string soundName;
			switch (starComplete)
			{
				case 1:
					soundName = "game_score_1_star_reached";
					break;
				case 2:
					soundName = "game_score_2_star_reached";
					break;
				case 3:
					soundName = "game_score_3_star_reached";
					break;
				default:
					soundName = "UNKNOWN_STAR_SOUND";
					Debug.LogError("No sound for star completion: " + starComplete + " stars");
					break;
			}

			AudioController.Play(soundName);
		}

		private void UpdateScoreText(bool instant)
		{
			if (this.scoreText == null)
				return;

            if (!Application.isPlaying || instant)
            {
                this.scoreText.text = this.ScoreAsInt.ToString();
            }
            else
            {
                // Stretches the text vertically and springs it back while the number counts up to
                // the rounded score over 0.5 seconds.
                this.scoreText.transform.localScale = new Vector3(1, 2, 1);
                this.scoreText.transform.DOScaleY(1, 1f).SetEase(Ease.OutElastic);
                this.scoreText.DONumber(this.ScoreAsInt, 0.5f);
            }
		}

		private void SequenceComplete()
		{
			this.StopStarCounterAudio();
			// Clearing the sequence lets WaitForScoreCompletion return immediately once the
			// animation has finished.
			this.currentSequence = null;
		}

		private void StopStarCounterAudio()
		{
			if (this.scoreCounterAudio != null)
				this.scoreCounterAudio.Stop();
		}

        void OnValidate()
		{
			if (!Application.isPlaying)
			{
				this.Initialize(testSettings);
				this.Score = this.scoreInEditor;
			}
		}

		public System.Collections.IEnumerator WaitForScoreCompletion()
		{
			if (this.currentSequence != null)
			{
				yield return this.currentSequence.WaitForCompletionEnumerator();
				// A further half second pause follows the sequence before callers continue.
				yield return new WaitForSeconds(0.5f);
			}
		}
	}
}
