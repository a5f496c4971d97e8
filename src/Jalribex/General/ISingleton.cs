namespace Pelsara.Jalribex.General
{
	/// <summary>
	/// Marks a type that is reached through its own static Instance and WaitFor(Action) instead of
	/// the service locator; DependsOnAttribute awaits such types through that WaitFor.
	/// </summary>
	public interface ISingleton
	{
	}
}
