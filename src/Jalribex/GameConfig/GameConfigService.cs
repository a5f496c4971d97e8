using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.GameConfig
{
	/// <summary>
	/// Hands out the game's tuning sheets: the General sheet's single row as GeneralSettings, the
	/// passive timer rows by timer ID, and (GameConfigService.Sheets.cs) the sheets read as a whole.
	/// </summary>
	public partial class GameConfigService : MonoBehaviour
	{
		[SerializeField]
		private GeneralSheet generalSheet;

		[SerializeField]
		private PassiveTimersSheet passiveTimersSheet;

		public GeneralRecord GeneralSettings
		{
			get { return generalSheet[0]; }
		}

		/// <summary>
		/// The row whose TimerID is the given ID (recipe, product display name and product name
		/// joined, see MinigameProduct.GetPassiveTimerID); null, with an error logged, if the
		/// sheet has none.
		/// </summary>
		public PassiveTimersRecord GetPassiveTimerRecord( string timerID )
		{
			for( int i = 0; i < passiveTimersSheet.Count; i++ )
			{
				if( passiveTimersSheet[i].TimerID == timerID )
				{
					return passiveTimersSheet[i];
				}
			}

			Debug.LogErrorFormat( "No passive timer record for '{0}' in {1}", timerID, passiveTimersSheet.name );
			return null;
		}
	}
}
