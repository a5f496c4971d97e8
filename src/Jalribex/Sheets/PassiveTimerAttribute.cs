/*
 * An empty Unity PropertyAttribute subclass that serves only as a marker.
 */
using UnityEngine;
namespace Pelsara.Jalribex.Sheets{
	public class PassiveTimerAttribute : PropertyAttribute{
	}
}
