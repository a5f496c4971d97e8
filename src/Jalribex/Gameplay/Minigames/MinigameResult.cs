using System;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// Outcome of one played minigame: the stars earned and the score, saved with its recipe step.
	/// </summary>
	[Serializable]
	public class MinigameResult
	{
		[SerializeField]
		private int starCount;

		[SerializeField]
		private float score;

		public MinigameResult( int starCount, float score )
		{
			this.starCount = starCount;
			this.score = score;
		}

		public int StarCount { get { return starCount; } }

		public float Score { get { return score; } }
	}
}
