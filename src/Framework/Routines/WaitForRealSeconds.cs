using UnityEngine;

namespace Pelsara.Framework.Routines
{
	/// <summary>
	/// Waits the given seconds of real time, whatever the time scale (a paused game still counts).
	/// </summary>
	public class WaitForRealSeconds : WaitForSecondsRealtime
	{
		public WaitForRealSeconds( float seconds ) : base( seconds )
		{
		}
	}
}
