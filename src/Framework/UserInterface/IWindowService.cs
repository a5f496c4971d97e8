/*
 * Contract for a service that opens and closes windows by id or by instance, closes a whole group,
 * and finds windows by id or by type. It also reports show, hide and focus changes through events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	public interface IWindowService
	{
		IWindow Open  ( WindowID windowId, bool goBackInHistory = false );
		IWindow Close ( WindowID windowId, bool openPrevious = false );
		IWindow CloseLast();
		
		IWindow Open  ( IWindow window, bool goBackInHistory = false );
		IWindow Close ( IWindow window, bool openPrevious = false );

		void CloseGroup( WindowGroup group );

		IWindow GetWindow( WindowID windowId );
		WindowType GetWindow<WindowType>( WindowID windowId ) where WindowType : class, IWindow;
		/// <summary>
		/// Finds a window by its type alone, without an id.
		/// </summary>
		WindowType GetWindow<WindowType>() where WindowType : class, IWindow;

		IWindow FocussedWindow { get; }

		Camera UICamera { get; }
		
		/// <summary>
		/// windowLayer defaults to null, so callers can leave out the layer filter.
		/// </summary>
		List<T> GetWindowsOfType<T>( WindowLayer windowLayer=null ) where T : class, IWindow;

		event Action<IWindow> OnShowWindowEvent;
		event Action<IWindow> OnHideWindowEvent;
		/// <summary>
		/// The focus-change event carries two windows, unlike the show and hide events, which carry
		/// one.
		/// </summary>
		event Action<IWindow, IWindow> OnFocusWindowChangedEvent;
		
		void SetAllowBackButton( bool value );
	}
}
