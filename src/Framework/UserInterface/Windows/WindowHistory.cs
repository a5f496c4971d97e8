using System.Collections.Generic;

namespace Pelsara.Framework.UserInterface.Windows
{
	/// <summary>
	/// The windows opened in one layer, oldest first; the last one is the layer's current window.
	/// A window appears once: opening it again moves it to the end.
	/// </summary>
	public class WindowHistory
	{
		private readonly List<Window> windows = new List<Window>();

		public Window Current { get { return windows.Count > 0 ? windows[windows.Count - 1] : null; } }

		public bool Contains( Window window )
		{
			return windows.Contains( window );
		}

		public void Push( Window window )
		{
			windows.Remove( window );
			windows.Add( window );
		}

		public void Remove( Window window )
		{
			windows.Remove( window );
		}

		/// <summary>
		/// Drops the windows opened after the given one, newest first, and returns them.
		/// </summary>
		public List<Window> TrimAfter( Window window )
		{
			List<Window> dropped = new List<Window>();
			int index = windows.IndexOf( window );
			while ( index >= 0 && windows.Count > index + 1 )
			{
				dropped.Add( windows[windows.Count - 1] );
				windows.RemoveAt( windows.Count - 1 );
			}
			return dropped;
		}
	}
}
