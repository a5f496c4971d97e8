using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface.Transitions;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// A screen the window service opens and closes. The service initializes it once, then shows,
	/// focuses, unfocuses and hides it; at each step the window tells the IOnWindow* components in
	/// its hierarchy (those of a nested window belong to that window) and fires its events. Its
	/// GameObject is active from the start of showing until hiding has finished.
	/// </summary>
	public class Window : MonoBehaviour, IWindow
	{
		[SerializeField]
		private WindowID windowId;

		/// <summary>
		/// Null means the ID's default layer.
		/// </summary>
		[SerializeField]
		protected WindowLayer layer;

		[SerializeField]
		private WindowGroup group;

		protected ServiceReference<IWindowService> windowService;

		private WindowStateInternal state = WindowStateInternal.Initial;
		private bool listenersDirty = true;

		private IOnWindowInitialized[] initializedListeners = new IOnWindowInitialized[0];
		private IOnWindowShow[] showListeners = new IOnWindowShow[0];
		private IOnWindowShown[] shownListeners = new IOnWindowShown[0];
		private IOnWindowHide[] hideListeners = new IOnWindowHide[0];
		private IOnWindowHidden[] hiddenListeners = new IOnWindowHidden[0];
		private IOnWindowFocus[] focusListeners = new IOnWindowFocus[0];
		private IOnWindowUnfocus[] unfocusListeners = new IOnWindowUnfocus[0];
		private IOnWindowBackPressed[] backPressedListeners = new IOnWindowBackPressed[0];

		public event Action<IWindow> OnShowEvent;
		public event Action<IWindow> OnShownEvent;
		public event Action<IWindow> OnHideEvent;
		public event Action<IWindow> OnHiddenEvent;
		public event Action<IWindow> OnFocusEvent;
		public event Action<IWindow> OnUnfocusEvent;
		public event Action<IWindow> OnInitializeEvent;

		public WindowID ID { get { return windowId; } }

		public WindowLayer Layer
		{
			get
			{
				if ( layer != null )
				{
					return layer;
				}
				return windowId != null ? windowId.DefaultWindowLayer : null;
			}
		}

		public WindowGroup Group { get { return group; } }

		/// <summary>
		/// Showing counts as Shown and Hiding as Hidden; Focussed is Shown.
		/// </summary>
		public WindowState State
		{
			get
			{
				if ( state > WindowStateInternal.Initial )
				{
					return WindowState.Shown;
				}
				return state < WindowStateInternal.Initial ? WindowState.Hidden : WindowState.Initial;
			}
		}

		internal WindowStateInternal InternalState { get { return state; } }

		internal bool IsOpen { get { return state > WindowStateInternal.Initial; } }

		public IWindow Open()
		{
			return windowService.Reference.Open( this );
		}

		public IWindow Close( bool openPrevious = false )
		{
			return windowService.Reference.Close( this, openPrevious );
		}

		/// <summary>
		/// Has the listener components collected again before the next window event, e.g. after a
		/// sub-prefab added its instance under this window.
		/// </summary>
		public void ReloadInterfaceImplementations()
		{
			listenersDirty = true;
		}

		private void EnsureListeners()
		{
			if ( !listenersDirty )
			{
				return;
			}
			listenersDirty = false;
			initializedListeners = FindListeners<IOnWindowInitialized>();
			showListeners = FindListeners<IOnWindowShow>();
			shownListeners = FindListeners<IOnWindowShown>();
			hideListeners = FindListeners<IOnWindowHide>();
			hiddenListeners = FindListeners<IOnWindowHidden>();
			focusListeners = FindListeners<IOnWindowFocus>();
			unfocusListeners = FindListeners<IOnWindowUnfocus>();
			backPressedListeners = FindListeners<IOnWindowBackPressed>();
		}

		private T[] FindListeners<T>() where T : class
		{
			List<T> result = new List<T>();
			foreach ( T listener in GetComponentsInChildren<T>( true ) )
			{
				Transform owner = ( (Component)(object)listener ).transform;
				while ( owner.GetComponent<Window>() == null )
				{
					owner = owner.parent;
				}
				if ( owner == transform )
				{
					result.Add( listener );
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Called once by the window service. A window that is not open yet is put away.
		/// </summary>
		internal void Initialize()
		{
			EnsureListeners();
			foreach ( IOnWindowInitialized listener in initializedListeners )
			{
				listener.OnWindowInitialized( this );
			}
			Dispatch( OnInitializeEvent );

			if ( !IsOpen )
			{
				gameObject.SetActive( false );
			}
		}

		internal void Show()
		{
			if ( IsOpen )
			{
				return;
			}

			state = WindowStateInternal.Showing;
			gameObject.SetActive( true );
			EnsureListeners();
			foreach ( IOnWindowShow listener in showListeners )
			{
				listener.OnWindowShow();
			}
			Dispatch( OnShowEvent );

			ShowSelf( OnShowSelfFinished );
		}

		private void OnShowSelfFinished()
		{
			// Hidden again before the show finished.
			if ( state != WindowStateInternal.Showing )
			{
				return;
			}

			state = WindowStateInternal.Shown;
			EnsureListeners();
			foreach ( IOnWindowShown listener in shownListeners )
			{
				listener.OnWindowShown();
			}
			Dispatch( OnShownEvent );
		}

		internal void Hide()
		{
			if ( !IsOpen )
			{
				return;
			}

			if ( state == WindowStateInternal.Focussed )
			{
				Unfocus();
			}

			state = WindowStateInternal.Hiding;
			EnsureListeners();
			foreach ( IOnWindowHide listener in hideListeners )
			{
				listener.OnWindowHide();
			}
			Dispatch( OnHideEvent );

			HideSelf( OnHideSelfFinished );
		}

		private void OnHideSelfFinished()
		{
			// Opened again before the hide finished.
			if ( state != WindowStateInternal.Hiding )
			{
				return;
			}

			state = WindowStateInternal.Hidden;
			gameObject.SetActive( false );
			EnsureListeners();
			foreach ( IOnWindowHidden listener in hiddenListeners )
			{
				listener.OnWindowHidden();
			}
			Dispatch( OnHiddenEvent );
		}

		internal void Focus()
		{
			if ( state != WindowStateInternal.Shown )
			{
				return;
			}

			state = WindowStateInternal.Focussed;
			FocusSelf();
			EnsureListeners();
			foreach ( IOnWindowFocus listener in focusListeners )
			{
				listener.OnWindowFocus();
			}
			Dispatch( OnFocusEvent );
		}

		internal void Unfocus()
		{
			if ( state != WindowStateInternal.Focussed )
			{
				return;
			}

			state = WindowStateInternal.Shown;
			EnsureListeners();
			foreach ( IOnWindowUnfocus listener in unfocusListeners )
			{
				listener.OnWindowUnfocus();
			}
			Dispatch( OnUnfocusEvent );
		}

		/// <summary>
		/// True while the back-press listeners run: a window they open beneath this one takes its
		/// place (see WindowManager.Open).
		/// </summary>
		internal bool IsPressingBack { get; private set; }

		/// <summary>
		/// The active back-press listeners handle the back button; without any, BackButtonPressed
		/// runs.
		/// </summary>
		public void DispatchOnBackPressedEvent()
		{
			bool handled = false;
			EnsureListeners();
			IsPressingBack = true;
			try
			{
				foreach ( IOnWindowBackPressed listener in backPressedListeners )
				{
					Behaviour behaviour = listener as Behaviour;
					if ( behaviour == null || behaviour.isActiveAndEnabled )
					{
						listener.OnWindowBackPressed();
						handled = true;
					}
				}
			}
			finally
			{
				IsPressingBack = false;
			}

			if ( !handled )
			{
				BackButtonPressed();
			}
		}

		/// <summary>
		/// Plays the window's transition, if it has one, and calls back when the window is shown.
		/// </summary>
		protected virtual void ShowSelf( Action callback )
		{
			WindowTransition transition = GetComponent<WindowTransition>();
			if ( transition != null )
			{
				transition.PlayShow( callback );
			}
			else
			{
				callback();
			}
		}

		protected virtual void HideSelf( Action callback )
		{
			WindowTransition transition = GetComponent<WindowTransition>();
			if ( transition != null )
			{
				transition.PlayHide( callback );
			}
			else
			{
				callback();
			}
		}

		/// <summary>
		/// The focussed window is drawn above the other windows beside it.
		/// </summary>
		protected virtual void FocusSelf()
		{
			transform.SetAsLastSibling();
		}

		/// <summary>
		/// By default the back button closes the window and opens the one before it.
		/// </summary>
		protected virtual void BackButtonPressed()
		{
			Close( true );
		}

		public IEnumerator WaitForShow()
		{
			while ( !IsOpen )
			{
				yield return null;
			}
		}

		public IEnumerator WaitForShown()
		{
			while ( state < WindowStateInternal.Shown )
			{
				yield return null;
			}
		}

		/// <summary>
		/// A window that was never opened counts as hidden.
		/// </summary>
		public IEnumerator WaitForHidden()
		{
			while ( !IsHidden )
			{
				yield return null;
			}
		}

		public IEnumerator WaitForFocus()
		{
			while ( state != WindowStateInternal.Focussed )
			{
				yield return null;
			}
		}

		/// <summary>
		/// Calls back at once when the window is already shown, else when it next is.
		/// </summary>
		public void WaitForShown( Action callback )
		{
			if ( state >= WindowStateInternal.Shown )
			{
				callback();
				return;
			}
			Action<IWindow> once = null;
			once = window =>
			{
				OnShownEvent -= once;
				callback();
			};
			OnShownEvent += once;
		}

		public void WaitForHidden( Action callback )
		{
			if ( IsHidden )
			{
				callback();
				return;
			}
			Action<IWindow> once = null;
			once = window =>
			{
				OnHiddenEvent -= once;
				callback();
			};
			OnHiddenEvent += once;
		}

		public void WaitForFocus( Action callback )
		{
			if ( state == WindowStateInternal.Focussed )
			{
				callback();
				return;
			}
			Action<IWindow> once = null;
			once = window =>
			{
				OnFocusEvent -= once;
				callback();
			};
			OnFocusEvent += once;
		}

		private bool IsHidden { get { return state == WindowStateInternal.Hidden || state == WindowStateInternal.Initial; } }

		private void Dispatch( Action<IWindow> windowEvent )
		{
			if ( windowEvent != null )
			{
				windowEvent( this );
			}
		}
	}
}
