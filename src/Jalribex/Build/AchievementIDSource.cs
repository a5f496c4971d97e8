/*
 * Where achievement ids come from: None, or one of two named sources.
 */
namespace Pelsara.Jalribex.Build
{
	public enum AchievementIDSource
	{
		None,
		Pelsara,
		Daltavik
	}
}
