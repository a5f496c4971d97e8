/*
 * Contract for a UI window with an id, a layer and a state. It opens and closes, raises lifecycle
 * events from initialize through show and focus, and offers waits both as coroutine enumerators
 * and as callbacks.
 */
using System;
using System.Collections;
namespace Pelsara.Framework.UserInterface
{
	public interface IWindow
	{	
		event Action<IWindow> OnShowEvent;
		event Action<IWindow> OnShownEvent;
		event Action<IWindow> OnHideEvent;
		event Action<IWindow> OnHiddenEvent;
		event Action<IWindow> OnFocusEvent;
		event Action<IWindow> OnUnfocusEvent;
		event Action<IWindow> OnInitializeEvent;

		IWindow Open();
		/// <summary>
		/// openPrevious defaults to false, so a plain Close reopens nothing.
		/// </summary>
		IWindow Close( bool openPrevious = false );

		WindowState State 	{ get; }

		WindowLayer Layer 	{ get; }
		WindowID ID 		{ get; }

		IEnumerator WaitForShow();
		IEnumerator WaitForShown();

		IEnumerator WaitForHidden();
		
		IEnumerator WaitForFocus();

		void WaitForShown( System.Action callback );
		void WaitForHidden( System.Action callback );
		void WaitForFocus( System.Action callback );
	}
}
