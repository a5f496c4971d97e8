namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// How well one player action went; Fail scores nothing and None is an action not rated.
	/// </summary>
	public enum PlayerPerformance
	{
		None,
		Fail,
		Good,
		Great,
		Perfect,
	}
}
