namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// Implementers attach their own handlers to the window events of the dispatcher, and detach them again.
	/// </summary>
	public interface IWindowEventListener
	{
		void RegisterEvents( IWindow dispatcher );

		void UnregisterEvents( IWindow dispatcher );
	}
}
