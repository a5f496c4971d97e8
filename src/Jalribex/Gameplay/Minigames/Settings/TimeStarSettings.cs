/*
 * Serializable settings that hold a start time and one time threshold per star; the number of
 * thresholds sets the star count.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Settings
{
	[Serializable]
	public class TimeStarSettings
	{
		[SerializeField]
		private float startTime = 20;

		[SerializeField]
		private float[] starTimeThreshold = new float[] { 0, 5, 10 };

		/// <summary>
		/// i must lie in 0..StarCount-1, because the array is indexed directly.
		/// </summary>
		public float GetStarTimeThreshold (int i)
		{
			return starTimeThreshold[i];
		}

		public int StarCount
		{
			get
			{
				return starTimeThreshold.Length;
			}
		}

		public float StartTime
		{
			get
			{
				return startTime;
			}
		}

		public TimeStarSettings ()
		{
		}

		/// <summary>
		/// Replaces the default {0, 5, 10}; for example, passing four values gives a StarCount of
		/// 4.
		/// </summary>
		public TimeStarSettings (params float[] thresholds)
		{
			starTimeThreshold = thresholds;
		}

	}
}
