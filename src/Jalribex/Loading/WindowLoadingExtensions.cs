using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Loading;

namespace Pelsara.Jalribex.Loading
{
	/// <summary>
	/// Tells a window's parts that what the window needs has been loaded.
	/// </summary>
	public static class WindowLoadingExtensions
	{
		/// <summary>
		/// Calls OnWindowLoaded on every IOnWindowLoaded of the window and its children, inactive
		/// ones included, as the window's own callbacks reach them.
		/// </summary>
		public static void DispatchOnLoadedEvent( this Window window )
		{
			IOnWindowLoaded[] listeners = window.GetComponentsInChildren<IOnWindowLoaded>( true );
			for( int i = 0; i < listeners.Length; i++ )
			{
				listeners[i].OnWindowLoaded();
			}
		}
	}
}
