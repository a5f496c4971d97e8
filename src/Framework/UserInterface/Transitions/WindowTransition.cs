using System;
using UnityEngine;

namespace Pelsara.Framework.UserInterface.Transitions
{
	/// <summary>
	/// A component beside a Window that animates it in and out; the window counts as shown or
	/// hidden once the transition calls back.
	/// </summary>
	public abstract class WindowTransition : MonoBehaviour
	{
		public abstract void PlayShow( Action onFinished );

		public abstract void PlayHide( Action onFinished );
	}
}
