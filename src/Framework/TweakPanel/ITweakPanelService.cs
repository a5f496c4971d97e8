/*
 * Contract for a tweak panel that tracks registered objects and attaches named actions to them.
 */
using System;

namespace Pelsara.Framework.TweakPanel
{
	public enum DoAfterAction {
		Refresh, Rebuild
	}

	/// <summary>
	/// The Flags attribute lets values combine; Default is zero, meaning no flag is set.
	/// </summary>
	[Flags]
	public enum TweakFlag
	{
		Default = 0x0, ReadOnly = 1
	}

	public interface ITweakPanelService
	{
		void RegisterTweakableObject( object instance );
		void UnregisterTweakableObject( object instance );

		void AddTweakAction ( object target, Action action, string name, DoAfterAction doAfterAction = DoAfterAction.Refresh );

		bool IsOpen();
	}
}
