/*
 * Holds per-timer settings and grades a finished timer by how soon it is collected after
 * completing. GetScore and GetStars both measure the seconds from completionTime to the current
 * local clock. They use the same bands: within BonusADuration, then within BonusBDuration, then
 * anything later.
 */
using UnityEngine;
using UnityQuickSheet;
using System;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class PassiveTimersRecord{
		[SerializeField]
		[Column(Name = "TimerID")]
		private string timerID;
		[SerializeField]
		[Column(Name = "Duration")]
		private int duration;
		[SerializeField]
		[Column(Name = "Score")]
		private float score;
		[SerializeField]
		[Column(Name = "WatchAdPossible")]
		private bool watchAdPossible;
		[SerializeField]
		[Column(Name = "WatchAdReductionTime")]
		private int watchAdReductionTime;
		[SerializeField]
		[Column(Name = "Bonus A Score")]
		private float bonusAScore;
		[SerializeField]
		[Column(Name = "Bonus A Duration")]
		private float bonusADuration;
		[SerializeField]
		[Column(Name = "Bonus B Score")]
		private float bonusBScore;
		[SerializeField]
		[Column(Name = "Bonus B Duration")]
		private float bonusBDuration;
		public string TimerID { get { return timerID; } }
		public int Duration { get { return duration; } }
		public float Score { get { return score; } }
		public bool WatchAdPossible { get { return watchAdPossible; } }
		public int WatchAdReductionTime { get { return watchAdReductionTime; } }
		public float BonusAScore { get { return bonusAScore; } }
		public float BonusADuration { get { return bonusADuration; } }
		public float BonusBScore { get { return bonusBScore; } }
		public float BonusBDuration { get { return bonusBDuration; } }
	}

	public partial class PassiveTimersRecord
	{
		/// <summary>
		/// Example: with Score 10, bonus A of 5 over 60 s and bonus B of 2 over 300 s, 30 s elapsed
		/// gives 15, 120 s gives 12 and 400 s gives 10. Band A is checked first, so bonus B can
		/// only apply when BonusBDuration exceeds BonusADuration.
		/// </summary>
		public float GetScore(DateTime completionTime)
		{
			var now = DateTime.Now;
			var elapsedSeconds = (float)(now - completionTime).TotalSeconds;

			var output = Score;

			// A completionTime later than now gives a negative elapsed time, which falls into band
			// A.
			if(elapsedSeconds <= BonusADuration)
			{
				output += BonusAScore;
			}
			else if(elapsedSeconds <= BonusBDuration)
			{
				output += BonusBScore;
			}

			return output;
		}

		/// <summary>
		/// Returns 3, 2 or 1 stars using the same thresholds as GetScore; change both together to
		/// keep stars and score in step.
		/// </summary>
		public int GetStars(DateTime completionTime)
		{
			var now = DateTime.Now;
			var elapsedSeconds = (float)(now - completionTime).TotalSeconds;

			if(elapsedSeconds <= BonusADuration)
			{
				return 3;
			}
			else if(elapsedSeconds <= BonusBDuration)
			{
				return 2;
			}

			return 1;
		}
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/PassiveTimersSheet", fileName = "PassiveTimersSheet")]
	public partial class PassiveTimersSheet : Sheet<PassiveTimersRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "Passive Timers";
		public PassiveTimersSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
