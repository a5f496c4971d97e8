// Stand-in for DevToDev analytics (DevToDev): the namespace the tutorial names; no call of the SDK is made by the files.
namespace DevToDev
{
	/// <summary>
	/// The SDK's entry class. The game's files only import the namespace, so nothing is sent or recorded.
	/// </summary>
	public static class Analytics
	{
	}
}
