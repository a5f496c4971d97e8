namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// A product visual that takes a number of player actions (slices, peel steps, wraps).
	/// </summary>
	public interface IHasActions
	{
		int ActionCount { get; }
	}
}
