using System;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.UI;

namespace Jalribex.Tests.UI
{
	/// <summary>
	/// The UI root of the main scene as the scene file holds it: a WindowManager with the windows as
	/// children, each with its WindowID item and layer from Resources/Enums, started by the frames.
	/// </summary>
	public class UIScene
	{
		public readonly GameObject Root;

		public UIScene()
		{
			EngineLoop.Reset();
			// A fresh locator, as at an app start: waiters left by an earlier test's scene (a booted
			// tutorial step waiting for the window service) must not run in this one.
			typeof( ServiceLocator ).GetField( "instance", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
			Root = new GameObject( "UI", typeof( RectTransform ) );
		}

		public static WindowLayer Layer( string name )
		{
			return Resources.Load<WindowLayer>( "Enums/WindowLayers/" + name );
		}

		/// <summary>
		/// A window object under the root with the given window component, id and layer.
		/// </summary>
		public T AddWindow<T>( string name, WindowID id, string layer = "Default" ) where T : Window
		{
			var windowObject = new GameObject( name, typeof( RectTransform ) );
			windowObject.transform.SetParent( Root.transform, false );
			T window = windowObject.AddComponent<T>();
			Set( window, "windowId", id );
			Set( window, "layer", Layer( layer ) );
			return window;
		}

		public IWindowService Start( params WindowID[] openOnStart )
		{
			WindowManager manager = Root.AddComponent<WindowManager>();
			Set( manager, "openOnStart", openOnStart );
			EngineLoop.Frame( 0.02f );
			return ServiceLocator.Instance.GetService<IWindowService>();
		}

		public static T Child<T>( GameObject parent, string name ) where T : Component
		{
			var child = new GameObject( name, typeof( RectTransform ) );
			child.transform.SetParent( parent.transform, false );
			return child.AddComponent<T>();
		}

		public static Text Text( GameObject parent, string name )
		{
			return Child<Text>( parent, name );
		}

		public static void Set( object target, string field, object value )
		{
			for( Type type = target.GetType(); type != null; type = type.BaseType )
			{
				FieldInfo info = type.GetField( field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public );
				if( info != null )
				{
					info.SetValue( target, value );
					return;
				}
			}
			throw new ArgumentException( field );
		}
	}
}
