using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.DinnerParty;

namespace Pelsara.Jalribex.GameState
{
	/// <summary>
	/// Saved dinner party state: the running session, if any, and the guests with their food
	/// preferences (matched back to the sheet's guests by ID on load).
	/// </summary>
	public class DinnerPartyServiceData
	{
		public DinnerPartySessionData session;

		public List<Guest> guests;
	}
}
