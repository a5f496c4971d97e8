using UnityEngine;

namespace Pelsara.Jalribex.General
{
	/// <summary>
	/// A behaviour whose setup waits for the types named in its DependsOn attributes. Start begins
	/// the wait; OnDependenciesReady runs once all of them are ready (at once when there are none).
	/// A subclass that declares its own Start takes over when, and whether, the wait begins.
	/// </summary>
	public abstract class DependingBehaviour : MonoBehaviour
	{
		protected virtual void Start()
		{
			this.WaitForDependencies( OnDependenciesReady );
		}

		protected abstract void OnDependenciesReady();
	}
}
