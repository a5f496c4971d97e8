using UnityEngine;

namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// A scene object that registers a set of services when it wakes up and removes them when it
	/// is destroyed.
	/// </summary>
	public abstract class BaseServiceReporter : MonoBehaviour
	{
		protected virtual void Awake()
		{
			RegisterServices( ServiceLocator.Instance );
		}

		protected virtual void OnDestroy()
		{
			RemoveServices( ServiceLocator.Instance );
		}

		protected abstract void RegisterServices( ServiceLocator locator );

		protected abstract void RemoveServices( ServiceLocator locator );
	}
}
