namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// The eight directions a swipe arrow can point in (see SwipeArrowDirectionUtility).
	/// </summary>
	public enum SwipeArrowDirection
	{
		Up,
		UpRight,
		Right,
		DownRight,
		Down,
		DownLeft,
		Left,
		UpLeft,
	}
}
