/*
 * Serializable pair tying an int currency threshold to a float discount percentage.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    public struct DiscountThresholds
    {
        public int currencyThreshold;
        public float discountPercentage;
    }
}
