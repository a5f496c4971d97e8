using UnityEngine;

namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// A MonoBehaviour that registers itself as service T on Awake and removes itself on
	/// OnDestroy, unless autoRegisterService is off (a subclass may turn it off before calling
	/// base.Awake, and before destroying a duplicate, so the duplicate leaves the first in place).
	/// </summary>
	public abstract class AutoRegisterService<T> : MonoBehaviour where T : AutoRegisterService<T>
	{
		[SerializeField]
		protected bool autoRegisterService = true;

		protected virtual void Awake()
		{
			if( autoRegisterService )
			{
				ServiceLocator.Instance.RegisterInstance<T>( (T)this );
			}
		}

		protected virtual void OnDestroy()
		{
			if( autoRegisterService )
			{
				ServiceLocator.Instance.Remove<T>();
			}
		}
	}
}
