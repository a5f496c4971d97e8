/*
 * Checks the window service that a WindowManager on a root object registers after one frame.
 * Recorder components log the callbacks, back presses and shown events a window delivers. Test
 * windows are children of the root, and reflection sets their private id and layer fields. The
 * tests open, close and go back through windows and check state, focus and history. They also
 * check layers that ignore history, the back key, events reaching sub-prefab instances and widgets
 * linked to a window by id. xUnit makes a new instance per test, so the constructor gives every
 * test a reset loop and a fresh layer and root.
 */
using System.Collections.Generic;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Framework
{
	/// <summary>
	/// Records the window callbacks a component gets, in order.
	/// </summary>
	public class WindowRecorder : MonoBehaviour, IOnWindowInitialized, IOnWindowShow, IOnWindowShown, IOnWindowHide,
		IOnWindowHidden, IOnWindowFocus, IOnWindowUnfocus
	{
		/// <summary>
		/// Holds the callback names in the order they arrived, so a test can compare the whole
		/// sequence.
		/// </summary>
		public readonly List<string> Calls = new List<string>();

		public void OnWindowInitialized( Window window ) { Calls.Add( "initialized" ); }
		public void OnWindowShow() { Calls.Add( "show" ); }
		public void OnWindowShown() { Calls.Add( "shown" ); }
		public void OnWindowHide() { Calls.Add( "hide" ); }
		public void OnWindowHidden() { Calls.Add( "hidden" ); }
		public void OnWindowFocus() { Calls.Add( "focus" ); }
		public void OnWindowUnfocus() { Calls.Add( "unfocus" ); }
	}

	public class BackPressedRecorder : MonoBehaviour, IOnWindowBackPressed
	{
		/// <summary>
		/// Counts how many back presses reached this component.
		/// </summary>
		public int Presses;

		public void OnWindowBackPressed() { Presses++; }
	}

	public class EventListener : MonoBehaviour, IWindowEventListener
	{
		public readonly List<string> Events = new List<string>();

		/// <summary>
		/// Subscribes to the window's shown event. UnregisterEvents removes the same handler, so
		/// after unregistering the widget no longer gets the event.
		/// </summary>
		public void RegisterEvents( IWindow dispatcher )
		{
			dispatcher.OnShownEvent += OnShown;
		}

		public void UnregisterEvents( IWindow dispatcher )
		{
			dispatcher.OnShownEvent -= OnShown;
		}

		/// <summary>
		/// The entry includes the window's ID name so a test can tell which window was shown.
		/// </summary>
		private void OnShown( IWindow window ) { Events.Add( "shown " + window.ID.name ); }
	}

	[Collection( "Engine" )]
	public class WindowServiceTests
	{
		private readonly GameObject root;
		/// <summary>
		/// This is the default layer for windows in these tests, with its serialized fields left
		/// unchanged.
		/// </summary>
		private readonly WindowLayer layer;

		public WindowServiceTests()
		{
			EngineLoop.Reset();
			layer = ScriptableObject.CreateInstance<WindowLayer>();
			root = new GameObject( "UI" );
		}

		/// <summary>
		/// Walks from the runtime type up through the base types because GetField with Instance
		/// flags does not return private fields declared in a base class. It sets the first field
		/// found with that name and throws ArgumentException with the field name if no type
		/// declares it.
		/// </summary>
		private static void Set( object target, string field, object value )
		{
			for ( System.Type type = target.GetType(); type != null; type = type.BaseType )
			{
				FieldInfo info = type.GetField( field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public );
				if ( info != null )
				{
					info.SetValue( target, value );
					return;
				}
			}
			throw new System.ArgumentException( field );
		}

		/// <summary>
		/// Every window gets its own WindowID asset named after the window. That name appears in
		/// the shown and focus logs.
		/// </summary>
		private Window AddWindow( string name, WindowLayer windowLayer )
		{
			GameObject windowObject = new GameObject( name );
			windowObject.transform.SetParent( root.transform, false );
			Window window = windowObject.AddComponent<Window>();
			WindowID id = ScriptableObject.CreateInstance<WindowID>();
			id.name = name;
			Set( window, "windowId", id );
			Set( window, "layer", windowLayer );
			return window;
		}

		/// <summary>
		/// One 0.02 s frame is enough for the manager to register the service. The assert stops a
		/// test early if it did not.
		/// </summary>
		private IWindowService StartService()
		{
			root.AddComponent<WindowManager>();
			EngineLoop.Frame( 0.02f );
			Assert.True( ServiceLocator.Instance.IsServiceReady<IWindowService>() );
			return ServiceLocator.Instance.GetService<IWindowService>();
		}

		[Fact]
		public void OpeningClosingAndGoingBackRunTheListenersAndEvents()
		{
			Window home = AddWindow( "Home", layer );
			WindowRecorder homeRecorder = new GameObject( "Content" ).AddComponent<WindowRecorder>();
			homeRecorder.transform.SetParent( home.transform, false );
			Window shop = AddWindow( "Shop", layer );
			IWindowService service = StartService();

			var shown = new List<string>();
			var focusChanges = new List<string>();
			service.OnShowWindowEvent += window => shown.Add( window.ID.name );
			service.OnFocusWindowChangedEvent += ( previous, next ) => focusChanges.Add( ( previous == null ? "-" : previous.ID.name ) + ">" + ( next == null ? "-" : next.ID.name ) );

			// Before any Open, the window has only been initialized and its object is inactive.
			Assert.Equal( new[] { "initialized" }, homeRecorder.Calls );
			Assert.False( home.gameObject.activeSelf );

			Assert.Same( home, service.Open( home.ID ) );
			Assert.Equal( WindowState.Shown, home.State );
			Assert.Same( home, service.FocussedWindow );
			Assert.True( home.gameObject.activeSelf );

			// Opening another window of the same layer hides the first and remembers it.
			service.Open( shop.ID );
			Assert.Equal( WindowState.Hidden, home.State );
			Assert.False( home.gameObject.activeSelf );
			Assert.Same( shop, service.FocussedWindow );

			// Going back closes the last window and opens the one before it again.
			Assert.Same( shop, service.CloseLast() );
			Assert.Equal( WindowState.Hidden, shop.State );
			Assert.Same( home, service.FocussedWindow );

			// The trace is as follows. The first Open gives show, shown, focus. Opening Shop gives
			// unfocus, hide, hidden. CloseLast reopens Home with show, shown, focus.
			Assert.Equal( new[] { "initialized", "show", "shown", "focus", "unfocus", "hide", "hidden", "show", "shown", "focus" }, homeRecorder.Calls );
			Assert.Equal( new[] { "Home", "Shop", "Home" }, shown );
			// Focus passes through null on every switch. For example, opening Shop logs "Home>-"
			// and then "->Shop".
			Assert.Equal( new[] { "->Home", "Home>-", "->Shop", "Shop>-", "->Home" }, focusChanges );
		}

		[Fact]
		public void GoingBackInHistoryClosesTheWindowsOpenedAfter()
		{
			Window navigation = AddWindow( "Navigation", layer );
			Window home = AddWindow( "Home", layer );
			Window quests = AddWindow( "Quests", layer );
			IWindowService service = StartService();

			service.Open( navigation.ID );
			service.Open( home.ID );
			service.Open( quests.ID );
			// Navigation is already in the history, so the true flag rolls back to it. Home and
			// Quests are dropped, and Quests ends hidden.
			service.Open( navigation.ID, true );

			Assert.Same( navigation, service.FocussedWindow );
			Assert.Equal( WindowState.Hidden, quests.State );

			// Home and Quests left the history, so there is nothing to go back to.
			service.CloseLast();
			Assert.Equal( WindowState.Hidden, navigation.State );
			Assert.Equal( WindowState.Hidden, home.State );
			Assert.Null( service.FocussedWindow );
		}

		[Fact]
		public void WindowsOfALayerWithoutHistoryStaySideBySideAndNeverTakeFocus()
		{
			WindowLayer hud = ScriptableObject.CreateInstance<WindowLayer>();
			// The hud layer ignores history and gets order 1. Both fields are private, so they are
			// set by reflection.
			Set( hud, "historyMode", LayerHistoryMode.Ignore );
			Set( hud, "order", 1 );
			Window main = AddWindow( "Main", layer );
			Window header = AddWindow( "Header", hud );
			Window background = AddWindow( "Background", hud );
			IWindowService service = StartService();

			service.Open( main.ID );
			header.Open();
			background.Open();

			Assert.Equal( WindowState.Shown, header.State );
			Assert.Equal( WindowState.Shown, background.State );
			Assert.Same( main, service.FocussedWindow );
			// Both hud windows stay shown and are listed in the order they were opened.
			Assert.Equal( new List<Window> { header, background }, service.GetWindowsOfType<Window>( hud ) );

			// CloseLast passes over the layer without history.
			Assert.Same( main, service.CloseLast() );
			// The header stays shown while CloseLast acts on Main in the history layer.
			Assert.Equal( WindowState.Shown, header.State );
		}

		[Fact]
		public void TheBackButtonGoesToAnActiveListenerElseClosesTheFocussedWindow()
		{
			Window home = AddWindow( "Home", layer );
			Window popup = AddWindow( "Popup", layer );
			BackPressedRecorder listener = popup.gameObject.AddComponent<BackPressedRecorder>();
			IWindowService service = StartService();
			service.Open( home.ID );
			service.Open( popup.ID );

			// Key down, one frame, key up makes one press. The enabled listener takes it, so the
			// popup stays focused.
			Input.FeedKey( KeyCode.Escape, true );
			EngineLoop.Frame( 0.02f );
			Input.FeedKey( KeyCode.Escape, false );
			Assert.Equal( 1, listener.Presses );
			Assert.Same( popup, service.FocussedWindow );

			// With the listener disabled, the next press goes to the default handling and closes
			// the focused popup, which refocuses Home.
			listener.enabled = false;
			Input.FeedKey( KeyCode.Escape, true );
			EngineLoop.Frame( 0.02f );
			Input.FeedKey( KeyCode.Escape, false );
			Assert.Equal( WindowState.Hidden, popup.State );
			Assert.Same( home, service.FocussedWindow );

			// Turned off, the back button does nothing.
			service.SetAllowBackButton( false );
			Input.FeedKey( KeyCode.Escape, true );
			EngineLoop.Frame( 0.02f );
			Assert.Same( home, service.FocussedWindow );
		}

		[Fact]
		public void TheInstanceOfASubPrefabGetsTheWindowEvents()
		{
			Window home = AddWindow( "Home", layer );
			GameObject prefab = new GameObject( "Card" );
			prefab.AddComponent<WindowRecorder>();
			GameObject slot = new GameObject( "Slot" );
			// The slot starts inactive. After Open the card instance sits under it, and its log
			// starts at "show" without "initialized".
			slot.SetActive( false );
			slot.transform.SetParent( home.transform, false );
			Set( slot.AddComponent<GameObjectSubPrefab>(), "prefab", prefab );
			IWindowService service = StartService();

			service.Open( home.ID );

			// Passing true includes inactive children in the search.
			WindowRecorder card = home.GetComponentInChildren<WindowRecorder>( true );
			Assert.Same( slot.transform, card.transform.parent );
			Assert.Equal( new[] { "show", "shown", "focus" }, card.Calls );
		}

		[Fact]
		public void AWidgetLinkerHandsTheWindowToItsListenersOnceTheServiceIsReady()
		{
			Window home = AddWindow( "Home", layer );
			// The manager is added directly, without StartService. The widget sits outside the
			// window hierarchy and is tied to Home only through its linker's windowId.
			root.AddComponent<WindowManager>();
			GameObject widget = new GameObject( "Widget" );
			EventListener listener = widget.AddComponent<EventListener>();
			Set( widget.AddComponent<WidgetLinker>(), "windowId", home.ID );
			EngineLoop.Frame( 0.02f );
			IWindowService service = ServiceLocator.Instance.GetService<IWindowService>();

			service.Open( home.ID );

			Assert.Equal( new[] { "shown Home" }, listener.Events );

			// A destroyed widget is detached from the window, which lives on.
			Object.Destroy( widget );
			// A frame passes so the destroy takes effect before the window is shown again. The
			// second Open adds no entry.
			EngineLoop.Frame( 0.02f );
			service.Close( home.ID );
			service.Open( home.ID );
			Assert.Equal( new[] { "shown Home" }, listener.Events );
		}
	}
}
