// Stand-in for Unity (UnityEngine.SocialPlatforms): the social platform's achievements, kept locally (no platform is signed in to).
namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
	}

	/// <summary>An achievement's progress as the game reports it to the platform.</summary>
	internal sealed class LocalAchievement : IAchievement
	{
		public string id { get; set; }
		public double percentCompleted { get; set; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>A new, unreported achievement object for the game to fill in.</summary>
		public static SocialPlatforms.IAchievement CreateAchievement() { return new SocialPlatforms.LocalAchievement(); }
	}
}
