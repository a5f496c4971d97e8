// Stand-in for Unity (UnityEngine): Application (platform, paths, log event, Quit sending OnApplicationQuit), SystemInfo,
// GUIUtility.systemCopyBuffer, RuntimePlatform, NetworkReachability, ISerializationCallbackReceiver.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public delegate void LogCallback( string condition, string stackTrace, LogType type );

		static string s_PersistentDataPath;

		public static event LogCallback logMessageReceived;

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		/// <summary>
		/// Both values are fixed here, whereas Unity reports the real run mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static string version { get; set; } = "1.0";
		public static string identifier { get; set; } = "com.pelsara.jalribex";
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		static bool s_Quitting;

		// Where PlayerPrefs and saved files live: $JALRIBEX_DATA, else the OS temp folder's jalribex-data; settable.
		public static string persistentDataPath
		{
			get
			{
				if( s_PersistentDataPath == null )
				{
					s_PersistentDataPath = Environment.GetEnvironmentVariable( "JALRIBEX_DATA" );
					if( string.IsNullOrEmpty( s_PersistentDataPath ) ) s_PersistentDataPath = Path.Combine( Path.GetTempPath(), "jalribex-data" );
				}
				Directory.CreateDirectory( s_PersistentDataPath );
				return s_PersistentDataPath;
			}
			set { s_PersistentDataPath = value; PlayerPrefs.ResetCache(); }
		}
		// Unity's <project>/Assets: the project is the folder holding Resources/ (the repo root).
		public static string dataPath
		{
			get { return Path.Combine( Path.GetDirectoryName( Resources.RootFolder ?? Path.Combine( Directory.GetCurrentDirectory(), "Resources" ) ), "Assets" ); }
		}

		public static void Quit() { Quit( 0 ); }
		/// <summary>
		/// Nothing ends here: the exit code is ignored and only OnApplicationQuit is sent, whereas
		/// Unity closes the player.
		/// </summary>
		public static void Quit( int exitCode )
		{
			if( s_Quitting ) return;
			s_Quitting = true;
			EngineLoop.SendApplicationMessage( "OnApplicationQuit" );
		}
		// Nothing is drawn: the screenshot file holds a small blank image.
		public static void CaptureScreenshot( string filename ) { CaptureScreenshot( filename, 1 ); }
		public static void CaptureScreenshot( string filename, int superSize ) { File.WriteAllBytes( filename, new Texture2D( 4, 4 ).EncodeToPNG() ); }

		internal static void RaiseLog( string condition, string stackTrace, LogType type )
		{
			logMessageReceived?.Invoke( condition, stackTrace, type );
		}
		internal static void ResetState()
		{
			s_Quitting = false;
			platform = RuntimePlatform.Android;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			GUIUtility.systemCopyBuffer = "";
		}
	}

	public static class SystemInfo
	{
		public static string deviceName { get; set; } = Environment.MachineName;
		public static string deviceUniqueIdentifier { get; set; } = "standin-" + Environment.MachineName.ToLowerInvariant();
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}
}
