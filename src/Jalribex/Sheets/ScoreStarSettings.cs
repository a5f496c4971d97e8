/*
 * Holds three score thresholds read from spreadsheet columns and turns a score into a star count
 * from 0 to 3. The private indexer maps the zero-based positions 0, 1 and 2 to the thresholds.
 * Both GetStarScoreThreshold and GetStarCountFromScore go through it, so any other index throws
 * ArgumentOutOfRangeException.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Sheets {

    [Serializable]
    public class ScoreStarSettings {

        [SerializeField]
        [UnityQuickSheet.Column(Name = "Star 1 Req")]
        float star1Req;

        [SerializeField]
        [UnityQuickSheet.Column(Name = "Star 2 Req")]
        float star2Req;

        [SerializeField]
        [UnityQuickSheet.Column(Name = "Star 3 Req")]
        float star3Req;

        public ScoreStarSettings() { }

        public ScoreStarSettings(float star1Req, float star2Req, float star3Req) {
            this.star1Req = star1Req;
            this.star2Req = star2Req;
            this.star3Req = star3Req;
        }

        public float Star1Req {
            get { return star1Req; }
        }

        public float Star2Req {
            get { return star2Req; }
        }

        public float Star3Req {
            get { return star3Req; }
        }

        float this[int i] {
            get {
                switch(i) {
                    case 0: return star1Req;
                    case 1: return star2Req;
                    case 2: return star3Req;
                    default: throw new ArgumentOutOfRangeException("i = " + i);
                }
            }
        }

        public float GetStarScoreThreshold(int i) {
            return this[i];
        }

        /// <summary>
        /// The third threshold doubles as the top of the score range.
        /// </summary>
        public float ScoreMax {
            get { return Star3Req; }
        }

        public int StarCount {
            get { return 3; }
        }

        /// <summary>
        /// Returns the first index whose threshold the score is below. With thresholds 100, 200 and
        /// 300, a score of 250 first falls short at index 2 and earns 2 stars, while 300 or more
        /// passes all three and returns StarCount.
        /// </summary>
        public int GetStarCountFromScore(float score) {
            for (var i = 0; i < StarCount; i++) {
                if (score < this[i]) return i;
            }

            return StarCount;
        }
    }
}
