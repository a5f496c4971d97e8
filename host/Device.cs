using System;
using System.Globalization;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The screen and touch device: a typed line is delivered as the device would, through the EventSystem stand-in,
	/// and the frames run on. Lines (paths are scene paths such as UI/NavigationWindow/Play):
	///   tap PATH                    a finger taps the object (down, up, click to its pointer handlers)
	///   drag PATH DX DY [DX DY...]  a finger presses the object and moves DX, DY pixels (begin drag, drag, end drag); given
	///                               more offsets, it goes on through each (from the press point) in turn before it lifts
	///   swipe PATH left|right|up|down   a quick 200 pixel drag that way
	///   type PATH TEXT              the keyboard types TEXT into the text input there and ends the edit
	///   wait SECONDS | frames N     time passes (30 frames a second)
	///   sleep SECONDS               the device is left alone for SECONDS of real time: frames run at the wall clock's pace, so
	///                               what the game times on the real clock (blog coins, persistent timers) moves on too
	///   show                        what the screen shows: the open windows, then the texts and images under the UI root
	///   quit                        the player leaves
	/// </summary>
	public class Device
	{
		const float SwipeLength = 200f;
		readonly TextWriter output;

		public Device( TextWriter output )
		{
			this.output = output;
		}

		/// <summary>Delivers one line; false when the line is quit.</summary>
		public bool Execute( string line )
		{
			string[] words = line.Trim().Split( new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries );
			if( words.Length == 0 || words[0].StartsWith( "#" ) ) return true;
			try
			{
				switch( words[0] )
				{
					case "tap": Tap( Target( words ) ); break;
					case "drag": Drag( Target( words ), Offsets( words ) ); break;
					case "swipe": Drag( Target( words ), Direction( words.Length > 2 ? words[2] : "" ) * SwipeLength ); break;
					case "type": Type( Target( words ), string.Join( " ", words, 2, Math.Max( 0, words.Length - 2 ) ) ); break;
					case "wait": EngineLoop.RunFor( Number( words, 1 ), Scene.FrameTime ); break;
					case "frames": EngineLoop.Frames( (int)Number( words, 1 ), Scene.FrameTime ); break;
					case "sleep": Sleep( Number( words, 1 ) ); break;
					case "show": Show(); break;
					case "quit": return false;
					default: throw new ArgumentException( "unknown line: " + words[0] );
				}
			}
			catch( ArgumentException e )
			{
				output.WriteLine( "? " + e.Message );
			}
			return true;
		}

		static void Sleep( float seconds )
		{
			// As many frames as a wait of the same time (the same game either way), each one not before its moment on the wall clock.
			var clock = System.Diagnostics.Stopwatch.StartNew();
			for( int frame = 1; frame * Scene.FrameTime <= seconds + Scene.FrameTime * 0.001f; frame++ )
			{
				int ahead = (int)( frame * Scene.FrameTime * 1000f - clock.ElapsedMilliseconds );
				if( ahead > 0 ) System.Threading.Thread.Sleep( ahead );
				EngineLoop.Frame( Scene.FrameTime );
			}
		}

		static GameObject Target( string[] words )
		{
			if( words.Length < 2 ) throw new ArgumentException( words[0] + " needs a scene path" );
			GameObject target = SceneBuilder.Find( words[1] );
			if( target == null || !target.activeInHierarchy ) throw new ArgumentException( "no active object at " + words[1] );
			return target;
		}

		static float Number( string[] words, int index )
		{
			if( words.Length <= index || !float.TryParse( words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out float value ) )
				throw new ArgumentException( words[0] + " needs a number" );
			return value;
		}

		static Vector2[] Offsets( string[] words )
		{
			var offsets = new Vector2[Math.Max( 1, ( words.Length - 2 ) / 2 )];
			for( int i = 0; i < offsets.Length; i++ ) offsets[i] = new Vector2( Number( words, 2 + 2 * i ), Number( words, 3 + 2 * i ) );
			return offsets;
		}

		static Vector2 Direction( string name )
		{
			switch( name )
			{
				case "left": return Vector2.left;
				case "right": return Vector2.right;
				case "up": return Vector2.up;
				case "down": return Vector2.down;
				default: throw new ArgumentException( "swipe needs left, right, up or down" );
			}
		}

		void Tap( GameObject target )
		{
			GameObject clicked = PointerInput.Click( target, Position( target ) );
			output.WriteLine( "tapped " + SceneBuilder.Path( target ) + ( clicked != null ? ", clicked " + SceneBuilder.Path( clicked ) : "" ) );
			EngineLoop.Frame( Scene.FrameTime );
		}

		// The input's text as typing sets it, then the edit ends (the keyboard's done key).
		void Type( GameObject target, string text )
		{
			var input = target.GetComponent<InputField>();
			if( input == null || !input.IsInteractable() ) throw new ArgumentException( "no text input at " + SceneBuilder.Path( target ) );
			input.text = text;
			input.onEndEdit.Invoke( text );
			output.WriteLine( "typed \"{0}\" into {1}", text, SceneBuilder.Path( target ) );
			EngineLoop.Frame( Scene.FrameTime );
		}

		// A press held over frames, moved a step each frame (six steps to each offset), then released: as a finger does it.
		void Drag( GameObject target, params Vector2[] offsets )
		{
			const int steps = 6;
			Vector2 from = Position( target ), previous = Vector2.zero;
			PointerEventData data = PointerInput.Press( target, from );
			EngineLoop.Frame( Scene.FrameTime );
			foreach( Vector2 delta in offsets )
			{
				for( int i = 1; i <= steps; i++ )
				{
					PointerInput.Move( data, from + Vector2.Lerp( previous, delta, i / (float)steps ) );
					EngineLoop.Frame( Scene.FrameTime );
				}
				previous = delta;
			}
			PointerInput.Release( data );
			EngineLoop.Frame( Scene.FrameTime );
			output.WriteLine( "dragged {0} by {1}, {2}", SceneBuilder.Path( target ), previous.x, previous.y );
		}

		// The screen point of the object: the UI is an overlay canvas, one world unit a pixel.
		static Vector2 Position( GameObject target )
		{
			return new Vector2( target.transform.position.x, target.transform.position.y );
		}

		void Show()
		{
			var windows = ServiceLocator.Instance.GetService<IWindowService>( true );
			if( windows != null )
				foreach( IWindow window in windows.GetWindowsOfType<IWindow>() )
					if( window.State == WindowState.Shown )
						output.WriteLine( "window {0} ({1}){2}", window.ID != null ? window.ID.ToString() : ( (Component)window ).name,
							window.Layer != null ? window.Layer.name : "no layer", ReferenceEquals( window, windows.FocussedWindow ) ? ", focussed" : "" );
			foreach( GameObject root in EngineLoop.SceneRoots() )
			{
				if( root.GetComponent<Canvas>() == null ) continue;
				foreach( Graphic graphic in root.GetComponentsInChildren<Graphic>() )
				{
					if( graphic is Text text ) output.WriteLine( "  {0}: \"{1}\"", SceneBuilder.Path( graphic.gameObject ), text.text );
					else if( graphic is Image image ) output.WriteLine( "  {0}: image {1}", SceneBuilder.Path( graphic.gameObject ), image.sprite != null ? image.sprite.name : "none" );
				}
				foreach( TMPro.TextMeshProUGUI text in root.GetComponentsInChildren<TMPro.TextMeshProUGUI>() )
					output.WriteLine( "  {0}: \"{1}\"", SceneBuilder.Path( text.gameObject ), text.text );
			}
		}
	}
}
