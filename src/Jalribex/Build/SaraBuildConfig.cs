/*
 * Holds one build configuration as a Unity asset: each setting is a serialized field set in the
 * Inspector and grouped under Header labels, and each is exposed through a getter only, so code
 * reading the asset cannot change it at run time. The CreateAssetMenu attribute adds a menu entry
 * that creates new assets named BuildConfig by default, so several configurations can exist side
 * by side.
 */
using UnityEngine;
using Pelsara.Jalribex.Scripts.General;

namespace Pelsara.Jalribex.Build
{
	[CreateAssetMenu(fileName = "BuildConfig", menuName = "Build configuration")]
	public class SaraBuildConfig : ScriptableObject
	{
		[Header("Command line identifier")]
		[SerializeField]
		private string buildType;
		[Header("Build options")]
		[SerializeField]
		private bool developmentBuild;
		[SerializeField]
		private bool connectWithProfiler;
		[SerializeField]
		private bool allowScriptDebugging;

		[Header("App settings")]
		[SerializeField]
		private string spilProjectId;
		[SerializeField]
		private string bundleIdentifier;

		[Header("Signing settings")]
		[SerializeField]
		private string keystorePath;
		[SerializeField]
		private string keystorePassword;
		[SerializeField]
		private string keystoreEntry;
		[SerializeField]
		private string keystoreEntryPassword;

		[Header("Spil")]
		[SerializeField]
		private bool sendEventsToSlot;
		/// <summary>
		/// Defaults to true only for newly created assets; an asset already saved keeps its
		/// serialized value.
		/// </summary>
		[SerializeField]
		private bool useICloud = true;
		/// <summary>
		/// Stored as a string path rather than a Texture reference; the AssetPath attribute is
		/// given the Texture type.
		/// </summary>
		[SerializeField]
		[AssetPath(typeof(Texture))]
		private string splashScreenTexture;

		[Header("Achievements")]
		[SerializeField]
		private AchievementIDSource achievementIdSource;

		[Header("Google Play Settings")]
		[SerializeField]
		[TextArea(5, 3)]
		private string gpgsResourcesDefinition;

		[SerializeField]
		private string gpgsLeaderboardID;

		[Header("Game Center Setigns")]
		[SerializeField]
		private string gcLeaderboardID;
		
		// Raygun Settings

		[Header("Raygun")]
		[SerializeField]
		private bool useRaygun;
		[SerializeField]
		private string raygunApiKey;

		[Header("Debugging")]
		[SerializeField]
		private bool useTweakPanel;
		[SerializeField]
		private bool useOpencodingConsole;

		/// <summary>
		/// Getters only: every value comes from the serialized asset, so changing a build setting
		/// means editing the asset, not code.
		/// </summary>
		public string GpgsResourcesDefinition { get { return this.gpgsResourcesDefinition;}  }
		public string GPGSLeaderboardId { get { return this.gpgsLeaderboardID; } }
		public string GCLeaderboardId { get { return this.gcLeaderboardID; } }
		public string BuildType { get { return this.buildType; } }
		public bool DevelopmentBuild { get {return this.developmentBuild; } }
		public bool ConnectWithProfiler { get { return this.connectWithProfiler; } }
		public bool AllowScriptDebugging { get { return this.allowScriptDebugging; } }
		public string SpilProjectId { get { return this.spilProjectId; } }
		public string BundleIdentifier { get { return this.bundleIdentifier; } }
		public string KeystorePath { get { return this.keystorePath; } }
		public string KeystorePassword {  get { return this.keystorePassword; } }
		public string KeystoreEntry { get { return this.keystoreEntry; } }
		public string KeystoreEntryPassword { get { return this.keystoreEntryPassword; } }
		public bool SendEventsToSlot { get { return this.sendEventsToSlot; } }
		public bool UseICloud { get { return this.useICloud; } }
		public string SplashScreenTexture { get { return this.splashScreenTexture; } }
		public AchievementIDSource AchievementIdSource { get { return this.achievementIdSource; } }
		public bool UseRaygun { get { return this.useRaygun; } }
		public string RaygunApiKey { get { return this.raygunApiKey; } }
		public bool UseTweakPanel { get { return this.useTweakPanel; } }
		public bool UseOpencodingConsole { get { return this.useOpencodingConsole; } }
	}
}
