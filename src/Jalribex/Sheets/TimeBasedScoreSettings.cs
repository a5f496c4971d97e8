/*
 * Reads per-minigame time factors from spreadsheet columns and derives time-limited scoring from
 * them. The instance loaded from the sheet holds only the factors. CreateWithDuration scales those
 * factors by a per-action duration and adds a base duration, producing a second instance with the
 * duration fields filled in. GetScoreByTimePassed, GetStarCountByTimePassed and GetStarFraction
 * only give usable results on that derived instance, because the duration fields are not
 * serialized and otherwise stay zero.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets {

    [Serializable]
    [SharedColumnSet]
    public class TimeBasedScoreSettings : IScoreSettings {

        [Column(Name = "Desired Action Count", Optional = true)]
        [SerializeField] int desiredActionCount;
        [Column(Name = "Minimal Action Duration")]
        [SerializeField] float minimalActionDuration;
        [Column(Name = "3 Star Factor")]
        [SerializeField] float threeStarFactor;
        [Column(Name = "2 Star Factor")]
        [SerializeField] float twoStarFactor;
        [Column(Name = "1 Star Factor")]
        [SerializeField] float oneStarFactor;
        [Column(Name = "Game Over Factor")]
        [SerializeField] float gameOverFactor;
        [Column(Name = "Maximum Score")]
        [SerializeField] float maximumScore;

        /// <summary>
        /// These derived values are not serialized; they are set only through the object
        /// initializer in CreateWithDuration.
        /// </summary>
        float fastestDuration;
        float threeStarDuration;
        float twoStarDuration;
        float oneStarDuration;
        float totalDuration;

        public TimeBasedScoreSettings() { }

        public int DesiredActionCount {
            get { return desiredActionCount; }
        }

        public float ThreeStarFraction {
            get { return threeStarFactor; }
        }

        public float OneStarFraction {
            get { return oneStarFactor; }
        }

        public float TwoStarFraction {
            get { return twoStarFactor; }
        }

        public float MaximumScore {
            get { return maximumScore; }
        }

        public float FastestDuration {
            get { return fastestDuration; }
        }

        public float ThreeStarDuration {
            get { return threeStarDuration; }
        }

        public float TwoStarDuration {
            get { return twoStarDuration; }
        }

        public float OneStarDuration {
            get { return oneStarDuration; }
        }

        public float TotalDuration {
            get { return totalDuration; }
        }

        /// <summary>
        /// Gives how far into the total time limit a star deadline lies; for example, a one-star
        /// duration of 50 over a total of 60 gives about 0.83. Star numbers here run from 1 to 3,
        /// unlike the zero-based indexer in ScoreStarSettings.
        /// </summary>
        public float GetStarFraction(int star) {
            switch (star) {
            case 1: return oneStarDuration / totalDuration;
            case 2: return twoStarDuration / totalDuration;
            case 3: return threeStarDuration / totalDuration;
            default: throw new IndexOutOfRangeException("Expected 1, 2 or 3, received: " + star);
            }
        }


        /// <summary>
        /// With minimalActionDuration 2, five actions and a baseDuration of 20, actionDuration is
        /// 10, so the fastest duration is 30. Factors of 1.5, 2, 3 and 4 then give three-star,
        /// two-star, one-star and total durations of 35, 40, 50 and 60. Only the durations and
        /// maximumScore are set on the result; its factors and desired action count stay at zero.
        /// </summary>
        public TimeBasedScoreSettings CreateWithDuration(float baseDuration, int actualActionCount) {
            var actionDuration = minimalActionDuration * actualActionCount;

            TimeBasedScoreSettings ts;

            ts = new TimeBasedScoreSettings() { fastestDuration = baseDuration + actionDuration,
                threeStarDuration = baseDuration + (actionDuration * threeStarFactor),
                twoStarDuration = baseDuration + (actionDuration * twoStarFactor),
                oneStarDuration = baseDuration + (actionDuration * oneStarFactor),
                totalDuration = baseDuration + (actionDuration * gameOverFactor),
                maximumScore = this.maximumScore };

            return ts;
        }

        /// <summary>
        /// The score falls linearly from MaximumScore at fastestDuration to zero at totalDuration.
        /// In the example above, a time of 45 gives a fraction of 0.5 and half the maximum; times
        /// up to 30 clamp to the full score, and times from 60 on clamp to zero.
        /// </summary>
        public float GetScoreByTimePassed(float timePassed) {
            var diff = timePassed - fastestDuration;
            float fraction = diff / (totalDuration - fastestDuration);

            // Ensure within range 0..1.
            var usedFraction = 1.0f - Mathf.Clamp01(fraction);

            return MaximumScore * usedFraction;
        }

        /// <summary>
        /// Deadlines are exclusive: at exactly 35 in the example the result is two stars, and at 50
        /// or later it is none.
        /// </summary>
        public int GetStarCountByTimePassed(float timePassed) {
            if (timePassed < ThreeStarDuration)
                return 3;

            if (timePassed < TwoStarDuration)
                return 2;

            if (timePassed < OneStarDuration)
                return 1;

            return 0;
        }
    }
}
