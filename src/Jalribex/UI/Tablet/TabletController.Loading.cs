using Pelsara.Framework.Routines;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Loading;

namespace Pelsara.Jalribex.UI.Tablet
{
	public partial class TabletController
	{
		/// <summary>
		/// A tablet window that shows gathers the loadables of its parts and its header's, puts up
		/// the loading background and loads them; the parts are told once the loading is over.
		/// </summary>
		private void OnAnyTabletWindowShow(IWindow window)
		{
			TabletContentWindow tabletWindow = (TabletContentWindow)window;

			loadablesCache.Clear();
			GetLoadables(tabletWindow);
			if (tabletWindow.ShowHeader && tabletWindow.HeaderWindow != null)
			{
				GetLoadables(tabletWindow.HeaderWindow);
			}
			loadBatch.Clear();
			for (int i = 0; i < loadablesCache.Count; i++)
			{
				loadBatch.Add(loadablesCache[i]);
			}

			ToggleLoading(true, tabletWindow);
			if (loadingRoutine != null)
			{
				loadingRoutine.Stop();
			}
			loadingRoutine = Routine.Start(LoadSequenceEnumerator(tabletWindow, loadBatch), this);
		}

		private void GetLoadables(Window window)
		{
			IOnWindowGetLoadables[] parts = window.GetComponentsInChildren<IOnWindowGetLoadables>(true);
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i].OnGetLoadables(loadablesCache);
			}
		}
	}
}
