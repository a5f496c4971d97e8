/*
 * Handle to a routine that reports whether it is running or stopped and lets a caller stop it.
 */
using UnityEngine;

namespace Pelsara.Framework.Routines
{
	public interface IRoutineYield
	{
		bool Running { get; }
		bool Stopped { get; }
		
		void Stop();
	}
}
