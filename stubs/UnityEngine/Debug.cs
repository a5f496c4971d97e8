// Stand-in for Unity (UnityEngine): Debug (logging to the console's stderr and raising Application.logMessageReceived),
// UnityException, LogType.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Log calls write to stderr and forward to Application.RaiseLog. The context object is ignored
	/// throughout, whereas Unity uses it to link the entry to that object in the Editor.
	/// </summary>
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException( string message ) : base( message ) { }
		public UnityException( string message, Exception innerException ) : base( message, innerException ) { }
	}

	public static class Debug
	{
		/// <summary>
		/// Settable here; Unity's isDebugBuild is read-only.
		/// </summary>
		public static bool isDebugBuild { get; set; } = true;
		public static bool developerConsoleVisible { get; set; }

		public static void Log( object message ) { Write( LogType.Log, message, null ); }
		public static void Log( object message, Object context ) { Write( LogType.Log, message, null ); }
		public static void LogFormat( string format, params object[] args ) { Write( LogType.Log, string.Format( format, args ), null ); }
		public static void LogFormat( Object context, string format, params object[] args ) { Write( LogType.Log, string.Format( format, args ), null ); }
		public static void LogWarning( object message ) { Write( LogType.Warning, message, null ); }
		public static void LogWarning( object message, Object context ) { Write( LogType.Warning, message, null ); }
		public static void LogWarningFormat( string format, params object[] args ) { Write( LogType.Warning, string.Format( format, args ), null ); }
		public static void LogWarningFormat( Object context, string format, params object[] args ) { Write( LogType.Warning, string.Format( format, args ), null ); }
		public static void LogError( object message ) { Write( LogType.Error, message, null ); }
		public static void LogError( object message, Object context ) { Write( LogType.Error, message, null ); }
		public static void LogErrorFormat( string format, params object[] args ) { Write( LogType.Error, string.Format( format, args ), null ); }
		public static void LogErrorFormat( Object context, string format, params object[] args ) { Write( LogType.Error, string.Format( format, args ), null ); }
		public static void LogException( Exception exception )
		{
			Console.Error.WriteLine( "[Exception] " + exception );
			Application.RaiseLog( exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception );
		}
		public static void LogException( Exception exception, Object context ) { LogException( exception ); }
		public static void Assert( bool condition ) { if( !condition ) Write( LogType.Assert, "Assertion failed", null ); }
		public static void Assert( bool condition, object message ) { if( !condition ) Write( LogType.Assert, message, null ); }
		public static void Assert( bool condition, object message, Object context ) { Assert( condition, message ); }
		public static void AssertFormat( bool condition, string format, params object[] args ) { if( !condition ) Write( LogType.Assert, string.Format( format, args ), null ); }
		/// <summary>
		/// Drawing and Break do nothing here; Unity draws these lines in the Scene view, and Break
		/// pauses the Editor.
		/// </summary>
		public static void DrawLine( Vector3 start, Vector3 end ) { }
		public static void DrawLine( Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true ) { }
		public static void DrawRay( Vector3 start, Vector3 dir ) { }
		public static void DrawRay( Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true ) { }
		public static void Break() { }

		static void Write( LogType type, object message, string stackTrace )
		{
			string text = message != null ? message.ToString() : "Null";
			Console.Error.WriteLine( type == LogType.Log ? text : "[" + type + "] " + text );
			Application.RaiseLog( text, stackTrace ?? "", type );
		}
	}
}
