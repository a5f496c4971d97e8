// Stand-in for Applanga (ApplangaSDK.Unity): remote localization with no remote strings, so every lookup answers the app's own text.
namespace ApplangaSDK.Unity
{
	public static class Applanga
	{
		/// <summary>
		/// No translations are downloaded here, so the text the app passes as default is the answer.
		/// </summary>
		public static string GetString( string key, string defaultValue )
		{
			return defaultValue;
		}

		public static string GetQuantityString( string key, string defaultValue, int quantity )
		{
			return defaultValue;
		}
	}
}
