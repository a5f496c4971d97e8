/*
 * Maps a player's performance to a floater text and grades reaction time into Perfect, Great or
 * Good by how much of an allowed duration was used. Time-based grading normalises the time taken
 * by the duration and compares it with thresholds taken from GetDurationFractionThreshold, so
 * changing those thresholds changes the grading.
 */
using System;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.UI.Floaters;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
    public static class PlayerPerformanceUtility
    {
        [Obsolete("Use performance.GetFloaterType()")]
        public static FloaterType GetFloaterTypeFromPerformance(PlayerPerformance performance)
        {
            return performance.GetFloaterType();
        }

        /// <summary>
        /// Perfect and Great have their own text; every other value, None included, falls to
        /// GoodText.
        /// </summary>
        public static FloaterType GetFloaterType(this PlayerPerformance performance)
        {
            switch (performance)
            {
                case PlayerPerformance.Perfect:	return FloaterType.PerfectText;

                default:                        return FloaterType.GoodText;
                case    PlayerPerformance.Great:return FloaterType.GreatText;
            }
        }

        /// <summary>
        /// Measures from startTime to the current Time.time, so startTime must be on the same game
        /// clock.
        /// </summary>
        public static PlayerPerformance	GetPerformanceByTime(float startTime, float duration)
        {
            float delta = Time.time - startTime;
            return GetPerformanceByTimeTaken(delta, duration);
        }

        public static PlayerPerformance	GetPerformanceByTimeTaken(float timeTaken, float duration)
        {
            float normalizedTime = timeTaken / duration;
            return GetPerformanceFromNormalizedTime(normalizedTime);
        }

        /// <summary>
        /// Upper bounds as a share of the duration: below one third is Perfect, below two thirds is
        /// Great. Values not listed throw.
        /// </summary>
        public static float	GetDurationFractionThreshold(this PlayerPerformance performance)
        {
            switch (performance)
            {
                case PlayerPerformance.Perfect:	return 1f / 3f;
                case PlayerPerformance.Great:	return 2f / 3f;
                case PlayerPerformance.Good:	return 3f / 3f;
                case PlayerPerformance.None:	return 3f / 3f;
                default:	throw new ArgumentOutOfRangeException(nameof(performance), performance.ToString());
            }
        }

        /// <summary>
        /// For example, 0.9 s taken of a 2 s duration gives 0.45, which is not below 1/3 but is
        /// below 2/3, so Great. Anything from 2/3 upward, including values above 1, gives Good.
        /// </summary>
        public static PlayerPerformance	GetPerformanceFromNormalizedTime(float normalizedTime)
        {
            if (normalizedTime < PlayerPerformance.Perfect.GetDurationFractionThreshold())
                return PlayerPerformance.Perfect;

            if (normalizedTime < PlayerPerformance.Great.GetDurationFractionThreshold())
                return PlayerPerformance.Great;

            return PlayerPerformance.Good;
        }
    }
}
