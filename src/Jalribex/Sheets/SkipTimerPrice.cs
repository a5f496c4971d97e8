/*
 * Serializable pair tying a minute count to a float price multiplier.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    public struct SkipTimerPrice
    {
        public int minutes;
        public float multiplier;
    }
}
