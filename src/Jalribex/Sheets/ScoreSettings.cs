/*
 * Holds per-minigame scoring: the points for Perfect, Great and Good actions, the maximum score
 * and the star settings. These are either read from shared spreadsheet columns or derived in code
 * from star settings. GetScoreFromPerformance turns one action's rating into points.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Tutorial;

namespace Pelsara.Jalribex.Sheets {
    [Serializable]
    [SharedColumnSet()]
    public class ScoreSettings : IScoreSettings {
        [SerializeField]
        private ScoreStarSettings starSettings;

        [SerializeField]
        [Column("Perfect Points", Optional = true)]
        private float perfectPoints;

        [SerializeField]
        [Column("Great Points", Optional = true)]
        private float greatPoints;

        [SerializeField]
        [Column("Good Points", Optional = true)]
        private float goodPoints;

        [SerializeField]
        [Column("Maximum Score")]
        private float maximumScore;

        public ScoreSettings() { }

        /// <summary>
        /// Spreads the maximum evenly over totalActions and sets Great and Good so that an
        /// all-Great or all-Good run totals 1.1 times Star2Req or Star1Req. Example: maximum 100,
        /// 10 actions, Star2Req 60 and Star1Req 30 give 10, 6.6 and 3.3 points. A totalActions of 0
        /// divides a float by zero and yields infinity or NaN instead of throwing.
        /// </summary>
        public ScoreSettings(ScoreStarSettings starSettings, float maximumScore, int totalActions) {
            this.starSettings = starSettings;
            this.maximumScore = maximumScore;

            perfectPoints = maximumScore / totalActions;
            greatPoints = (starSettings.Star2Req * 1.1f) / totalActions;
            goodPoints = (starSettings.Star1Req * 1.1f) / totalActions;
        }

        public ScoreStarSettings StarSettings {
            get { return starSettings; }
        }

        public float PerfectPoints {
            get { return perfectPoints; }
        }
        public float GreatPoints {
            get { return greatPoints; }
        }
        public float GoodPoints {
            get { return goodPoints; }
        }
        public float MaximumScore {
            get { return maximumScore; }
        }

        public float GetScoreFromPerformance(PlayerPerformance performance) {
            // Until the tutorial has been played, every action scores Perfect points, whatever its
            // rating.
            if (TutorialSystem.Instance.HasPlayedTutorial() == false) {
                return perfectPoints;    // Tutorial should always be Perfect
            }

            switch(performance) {
                case PlayerPerformance.Perfect:
                    return perfectPoints;
                case PlayerPerformance.Great:
                    return greatPoints;
                case PlayerPerformance.Good:
                    return goodPoints;
                // Any rating other than Perfect, Great or Good scores nothing.
                default:
                    return 0.0f;
            }
        }
    }
}
