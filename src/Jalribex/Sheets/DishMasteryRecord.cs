/*
 * One dish mastery row: a mastery level, the cooked count that level requires, and its bonus
 * score, each read from the named column and exposed read-only.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    public class DishMasteryRecord
    {
        [SerializeField]
        [Column(Name = "Mastery Level")]
        private int masteryLevel;

        [SerializeField]
        [Column(Name = "Required Cooked Count")]
        private int requiredCookedCount;

        /// <summary>
        /// Held as a float, unlike the two int columns above it.
        /// </summary>
        [SerializeField]
        [Column(Name = "Bonus Score")]
        private float bonusScore;

        public int MasteryLevel
        {
            get { return masteryLevel; }
        }

        public int RequiredCookedCount
        {
            get { return requiredCookedCount; }
        }

        public float BonusScore
        {
            get { return bonusScore; }
        }
    }
}
