// Stand-in for Unity (UnityEngine): Input, fed by the host and the tests through Input.Feed*: touches, the mouse and
// keys of the current frame (Down/Up flags last one frame; EngineLoop.Frame clears them at its end).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly List<Touch> s_Touches = new List<Touch>();
		static readonly bool[] s_Buttons = new bool[3], s_ButtonsDown = new bool[3], s_ButtonsUp = new bool[3];
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeysDown = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		/// <summary>
		/// The stub stores this flag but never reads it, so every fed touch is reported, while
		/// Unity reports only one touch when it is false.
		/// </summary>
		public static bool multiTouchEnabled { get; set; } = true;
		/// <summary>
		/// The stub always answers true, while in Unity the answer depends on the device.
		/// </summary>
		public static bool touchSupported { get { return true; } }
		public static bool anyKey { get { return s_Keys.Count > 0 || s_Buttons[0] || s_Buttons[1] || s_Buttons[2]; } }
		public static bool anyKeyDown { get { return s_KeysDown.Count > 0 || s_ButtonsDown[0] || s_ButtonsDown[1] || s_ButtonsDown[2]; } }
		public static Vector3 acceleration { get; set; }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static Touch GetTouch( int index ) { return s_Touches[index]; }

		public static bool GetMouseButton( int button ) { return s_Buttons[button]; }
		public static bool GetMouseButtonDown( int button ) { return s_ButtonsDown[button]; }
		public static bool GetMouseButtonUp( int button ) { return s_ButtonsUp[button]; }
		public static bool GetKey( KeyCode key ) { return s_Keys.Contains( key ); }
		public static bool GetKeyDown( KeyCode key ) { return s_KeysDown.Contains( key ); }
		public static bool GetKeyUp( KeyCode key ) { return s_KeysUp.Contains( key ); }
		/// <summary>
		/// The stub always gives 0 for any name, while Unity reads the configured axis and throws
		/// for an axis that is not set up.
		/// </summary>
		public static float GetAxis( string axisName ) { return 0f; }

		// ---- feeding (host and tests) ----

		// The touches of the coming frame (replaces the previous frame's).
		public static void FeedTouches( params Touch[] touches ) { s_Touches.Clear(); s_Touches.AddRange( touches ); }
		public static void FeedMouse( Vector3 position, int button, bool pressed )
		{
			mousePosition = position;
			if( pressed && !s_Buttons[button] ) s_ButtonsDown[button] = true;
			if( !pressed && s_Buttons[button] ) s_ButtonsUp[button] = true;
			s_Buttons[button] = pressed;
		}
		public static void FeedKey( KeyCode key, bool pressed )
		{
			if( pressed && s_Keys.Add( key ) ) s_KeysDown.Add( key );
			if( !pressed && s_Keys.Remove( key ) ) s_KeysUp.Add( key );
		}

		// End of frame: one-frame flags cleared, ended touches dropped, others turn stationary.
		internal static void EndFrame()
		{
			for( int i = 0; i < 3; i++ ) s_ButtonsDown[i] = s_ButtonsUp[i] = false;
			s_KeysDown.Clear();
			s_KeysUp.Clear();
			s_Touches.RemoveAll( t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled );
			for( int i = 0; i < s_Touches.Count; i++ )
			{
				var t = s_Touches[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				s_Touches[i] = t;
			}
		}
		internal static void ResetState()
		{
			EndFrame();
			s_Touches.Clear();
			s_Keys.Clear();
			for( int i = 0; i < 3; i++ ) s_Buttons[i] = false;
			mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Menu = 319
	}
}
