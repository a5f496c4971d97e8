/*
 * Holds four static strings shared by all code; none are set here.
 */
namespace SpilGames.Unity.Base.UnityEditor.Responses
{
	public class Response
	{
		public static string provider;
		public static string externalId;
		public static string pluginName;
		public static string pluginVersion;
	}
}
