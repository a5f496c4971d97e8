/*
 * Chopping minigame row: a minigame ID read from its column, plus TimeBasedScoreSettings, which
 * carries no Column attribute.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
	[Serializable]
	public class ChoppingRecord
	{
		[SerializeField]
		private TimeBasedScoreSettings timeBasedScoreSettings;

		[SerializeField]
		[Column( Name = "Minigame ID" )]
		private string minigameID;
		
        public TimeBasedScoreSettings TimeBasedScoreSettings
		{
			get { return timeBasedScoreSettings; }
		}

		public string MinigameID
		{
			get { return minigameID; }
		}
	}
}
