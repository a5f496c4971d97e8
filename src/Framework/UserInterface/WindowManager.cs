using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface.Windows;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// The window service: a component in the scene that registers itself as IWindowService when
	/// it wakes (and leaves when destroyed), finds its windows (searchScope) and initializes them
	/// on Start, or at the first call before that, then reports ready and opens the openOnStart
	/// windows.
	/// In a layer of history mode Normal one window is shown at a time: opening another hides the
	/// current one and adds the new one to the layer's history; closing the current one with
	/// openPrevious shows the one before it again. Windows of the other modes are shown side by
	/// side; Ignore layers never take focus and are passed over by CloseLast. The focussed window
	/// is the last opened of the highest layer, once it is shown; it gets the back button
	/// (Escape).
	/// </summary>
	public class WindowManager : MonoBehaviour, IWindowService, IAsyncService
	{
		[SerializeField]
		private WindowSearchScope searchScope = WindowSearchScope.InChildren;

		[SerializeField]
		private Camera uiCamera;

		[SerializeField]
		private WindowID[] openOnStart = new WindowID[0];

		private readonly List<Window> windows = new List<Window>();
		private readonly Dictionary<WindowID, Window> windowsById = new Dictionary<WindowID, Window>();
		// Keyed by layer; windows without a layer share the entry keyed by this manager.
		private readonly Dictionary<object, WindowHistory> histories = new Dictionary<object, WindowHistory>();
		// Open windows in the order they were opened.
		private readonly List<IWindow> openWindows = new List<IWindow>();

		private Window focussedWindow;
		private bool allowBackButton = true;
		private bool initialized;

		public event Action<IWindow> OnShowWindowEvent;
		public event Action<IWindow> OnHideWindowEvent;
		public event Action<IWindow, IWindow> OnFocusWindowChangedEvent;

		public IWindow FocussedWindow { get { return focussedWindow; } }

		public IList<IWindow> OpenWindows { get { return openWindows.AsReadOnly(); } }

		public Camera UICamera { get { return uiCamera; } }

		public bool IsServiceReady { get { return initialized; } }

		private void Awake()
		{
			ServiceLocator.Instance.RegisterInstance<IWindowService>( this );
		}

		private void OnDestroy()
		{
			if ( ReferenceEquals( ServiceLocator.Instance.GetService<IWindowService>( true ), this ) )
			{
				ServiceLocator.Instance.Remove<IWindowService>();
			}
		}

		private void Start()
		{
			EnsureInitialized();

			foreach ( WindowID windowId in openOnStart )
			{
				Open( windowId );
			}
		}

		private void Update()
		{
			if ( allowBackButton && focussedWindow != null && Input.GetKeyDown( KeyCode.Escape ) )
			{
				focussedWindow.DispatchOnBackPressedEvent();
			}
		}

		private void EnsureInitialized()
		{
			if ( initialized )
			{
				return;
			}
			initialized = true;

			Window[] found;
			switch ( searchScope )
			{
				case WindowSearchScope.InChildren:
					found = GetComponentsInChildren<Window>( true );
					break;
				case WindowSearchScope.InScene:
					found = FindObjectsOfType<Window>();
					break;
				default:
					found = new Window[0];
					break;
			}

			foreach ( Window window in found )
			{
				windows.Add( window );
				if ( window.ID != null && !windowsById.ContainsKey( window.ID ) )
				{
					windowsById.Add( window.ID, window );
				}
				window.OnShowEvent += DispatchShowWindow;
				window.OnHideEvent += DispatchHideWindow;
				window.OnShownEvent += OnWindowShown;
			}

			foreach ( Window window in found )
			{
				window.Initialize();
			}
			ServiceLocator.Instance.ReportInstanceReady<IWindowService>( this );
		}

		public IWindow Open( WindowID windowId, bool goBackInHistory = false )
		{
			return Open( GetWindow( windowId ), goBackInHistory );
		}

		public IWindow Close( WindowID windowId, bool openPrevious = false )
		{
			return Close( GetWindow( windowId ), openPrevious );
		}

		public IWindow Open( IWindow window, bool goBackInHistory = false )
		{
			EnsureInitialized();
			Window target = window as Window;
			if ( target == null )
			{
				return window;
			}

			// A window opened beneath one whose back press is running (the full storage's popup
			// opening the storage) is gone back to: the pressed window closes.
			foreach ( IWindow open in openWindows.ToArray() )
			{
				Window pressed = (Window)open;
				if ( pressed.IsPressingBack && LayerOrderOf( pressed ) > LayerOrderOf( target ) )
				{
					Close( pressed, false );
				}
			}

			if ( HistoryModeOf( target ) == LayerHistoryMode.Normal )
			{
				WindowHistory history = HistoryOf( target );
				if ( goBackInHistory && history.Contains( target ) )
				{
					foreach ( Window later in history.TrimAfter( target ) )
					{
						HideWindow( later );
					}
				}
				else
				{
					if ( goBackInHistory )
					{
						// Going back to a window that is not in the history starts the history
						// anew from it.
						while ( history.Current != null && history.Current != target )
						{
							Window dropped = history.Current;
							history.Remove( dropped );
							HideWindow( dropped );
						}
					}
					else if ( history.Current != null && history.Current != target )
					{
						HideWindow( history.Current );
					}
					history.Push( target );
				}
			}

			ShowWindow( target );
			UpdateFocus();
			return target;
		}

		public IWindow Close( IWindow window, bool openPrevious = false )
		{
			EnsureInitialized();
			Window target = window as Window;
			if ( target == null || !target.IsOpen )
			{
				return window;
			}

			HideWindow( target );
			if ( HistoryModeOf( target ) == LayerHistoryMode.Normal )
			{
				WindowHistory history = HistoryOf( target );
				bool wasCurrent = history.Current == target;
				history.Remove( target );
				if ( wasCurrent && openPrevious && history.Current != null )
				{
					ShowWindow( history.Current );
				}
			}

			UpdateFocus();
			return target;
		}

		public IWindow CloseLast()
		{
			for ( int i = openWindows.Count - 1; i >= 0; i-- )
			{
				Window window = (Window)openWindows[i];
				if ( HistoryModeOf( window ) != LayerHistoryMode.Ignore )
				{
					return Close( window, true );
				}
			}
			return null;
		}

		public void CloseGroup( WindowGroup group )
		{
			foreach ( IWindow window in openWindows.ToArray() )
			{
				if ( ( (Window)window ).Group == group )
				{
					Close( window, false );
				}
			}
		}

		public IWindow GetWindow( WindowID windowId )
		{
			EnsureInitialized();
			Window window;
			if ( windowId != null && windowsById.TryGetValue( windowId, out window ) )
			{
				return window;
			}
			return null;
		}

		public WindowType GetWindow<WindowType>( WindowID windowId ) where WindowType : class, IWindow
		{
			return GetWindow( windowId ) as WindowType;
		}

		public WindowType GetWindow<WindowType>() where WindowType : class, IWindow
		{
			EnsureInitialized();
			foreach ( Window window in windows )
			{
				WindowType typed = window as WindowType;
				if ( typed != null )
				{
					return typed;
				}
			}
			return null;
		}

		public List<T> GetWindowsOfType<T>( WindowLayer windowLayer = null ) where T : class, IWindow
		{
			EnsureInitialized();
			List<T> result = new List<T>();
			foreach ( Window window in windows )
			{
				T typed = window as T;
				if ( typed != null && ( windowLayer == null || window.Layer == windowLayer ) )
				{
					result.Add( typed );
				}
			}
			return result;
		}

		public void SetAllowBackButton( bool value )
		{
			allowBackButton = value;
		}

		private void ShowWindow( Window window )
		{
			openWindows.Remove( window );
			openWindows.Add( window );
			window.Show();
		}

		private void HideWindow( Window window )
		{
			openWindows.Remove( window );
			if ( window == focussedWindow )
			{
				SetFocus( null );
			}
			window.Hide();
		}

		/// <summary>
		/// Focus goes to the last opened window of the highest layer that takes focus, once it is
		/// shown; until then no window has it.
		/// </summary>
		private void UpdateFocus()
		{
			Window target = null;
			foreach ( IWindow open in openWindows )
			{
				Window window = (Window)open;
				// A window a script of its own has switched off (a popup clearing itself away) takes no focus either.
				if ( HistoryModeOf( window ) == LayerHistoryMode.Ignore || !window.gameObject.activeSelf )
				{
					continue;
				}
				if ( target == null || LayerOrderOf( window ) >= LayerOrderOf( target ) )
				{
					target = window;
				}
			}

			if ( target != null && target.InternalState < WindowStateInternal.Shown )
			{
				target = null;
			}
			SetFocus( target );
		}

		private void SetFocus( Window target )
		{
			if ( target == focussedWindow )
			{
				return;
			}

			Window previous = focussedWindow;
			focussedWindow = target;
			if ( previous != null )
			{
				previous.Unfocus();
			}
			if ( target != null )
			{
				target.Focus();
			}
			if ( OnFocusWindowChangedEvent != null )
			{
				OnFocusWindowChangedEvent( previous, target );
			}
		}

		private void OnWindowShown( IWindow window )
		{
			UpdateFocus();
		}

		private void DispatchShowWindow( IWindow window )
		{
			if ( OnShowWindowEvent != null )
			{
				OnShowWindowEvent( window );
			}
		}

		private void DispatchHideWindow( IWindow window )
		{
			if ( OnHideWindowEvent != null )
			{
				OnHideWindowEvent( window );
			}
		}

		private WindowHistory HistoryOf( Window window )
		{
			object key = (object)window.Layer ?? this;
			WindowHistory history;
			if ( !histories.TryGetValue( key, out history ) )
			{
				history = new WindowHistory();
				histories.Add( key, history );
			}
			return history;
		}

		private static LayerHistoryMode HistoryModeOf( Window window )
		{
			return window.Layer != null ? window.Layer.HistoryMode : LayerHistoryMode.Normal;
		}

		private static int LayerOrderOf( Window window )
		{
			return window.Layer != null ? window.Layer.Order : 0;
		}
	}
}
