using System;

namespace Pelsara.Framework.TweakPanel
{
	/// <summary>
	/// An action added to the tweak panel before its service was ready, kept until it can be
	/// handed on.
	/// </summary>
	public class TweakAction
	{
		public object Target { get; private set; }
		public Action Action { get; private set; }
		public string Name { get; private set; }
		public DoAfterAction DoAfterAction { get; private set; }

		public TweakAction( object target, Action action, string name, DoAfterAction doAfterAction )
		{
			Target = target;
			Action = action;
			Name = name;
			DoAfterAction = doAfterAction;
		}
	}
}
