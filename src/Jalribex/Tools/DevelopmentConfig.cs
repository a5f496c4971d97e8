/*
 * Static switches for development options, each backed by a DevelopmentConfigItem stored under its
 * own string key. Reading a property converts the item to bool through an implicit conversion on
 * DevelopmentConfigItem, and writing a property sets the item's Value. The items are static
 * readonly, so each key is bound once when the class is first used.
 */
namespace Pelsara.Jalribex.Tools
{
	public static class DevelopmentConfig
	{
		/// <summary>
		/// The key string names the stored setting, so renaming a key detaches the property from
		/// values already saved under the old key.
		/// </summary>
		private static readonly DevelopmentConfigItem skipLoadingRecipes = new DevelopmentConfigItem("DevelopmentConfig.SkipLoadingRecipes");
		public static bool SkipLoadingRecipes																																														{ get { return skipLoadingRecipes; } set { skipLoadingRecipes.Value = value; } }

		private static readonly DevelopmentConfigItem enableSpacebarToSpeedUp = new DevelopmentConfigItem("DevelopmentConfig.EnableSpacebarToSpeedUp");
		public static bool EnableSpacebarToSpeedUp																																															{ get { return enableSpacebarToSpeedUp; } set { enableSpacebarToSpeedUp.Value = value; } }

		private static readonly DevelopmentConfigItem packageAmount99 = new DevelopmentConfigItem("DevelopmentConfig.PackageAmount99");
		public static bool PackageAmount99																																																	{ get { return packageAmount99; } set { packageAmount99.Value = value; } }

		private static readonly DevelopmentConfigItem maxRecipeSlots = new DevelopmentConfigItem("DevelopmentConfig.MaxRecipeSlots");
		public static bool MaxRecipeSlots																																																	{ get { return maxRecipeSlots; } set { maxRecipeSlots.Value = value; } }

		private static readonly DevelopmentConfigItem skipDownloadPlayerData = new DevelopmentConfigItem("DevelopmentConfig.SkipDownloadPlayerData");
		public static bool SkipDownloadPlayerData																																														    { get { return skipDownloadPlayerData; } set { skipDownloadPlayerData.Value = value; } }

		private static readonly DevelopmentConfigItem skipLoadingProfile = new DevelopmentConfigItem("DevelopmentConfig.SkipLoadingProfile");
		/// <summary>
		/// This property reads and writes the item stored under the SkipLoadingProfile key, even
		/// though the property is named SkipLoadingPlayerData.
		/// </summary>
		public static bool SkipLoadingPlayerData																																															{ get { return skipLoadingProfile; } set { skipLoadingProfile.Value = value; } }

		private static readonly DevelopmentConfigItem skipTutorials = new DevelopmentConfigItem("DevelopmentConfig.SkipTutorials");
		public static bool SkipTutorials																																																	{ get { return skipTutorials; } set { skipTutorials.Value = value; } }

		private static readonly DevelopmentConfigItem startInAvatarDesignMode = new DevelopmentConfigItem("DevelopmentConfig.StartInAvatarDesignMode");
		public static bool StartInAvatarDesignMode																																															{ get { return startInAvatarDesignMode; } set { startInAvatarDesignMode.Value = value; } }

		private static readonly DevelopmentConfigItem logLoadingEvents = new DevelopmentConfigItem("DevelopmentConfig.LogLoadingEvents");
		public static bool LogLoadingEvents																																																	{ get { return logLoadingEvents; } set { logLoadingEvents.Value = value; } }
	}
}
