using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Tablet.Home.Content;
using Pelsara.Localizations;

namespace Pelsara.Jalribex.UI.Tablet.Home
{
	/// <summary>
	/// The tablet's home screen: its tiles (recipes, dinner party, quests, blog, achievements,
	/// challenges, friends, options) each open their screen; on show every tile sets its highlight.
	/// It counts as loaded once the tablet has loaded what its tiles need.
	/// </summary>
	public class HomeTabletWindow : TabletContentWindow, IOnWindowShow, IOnWindowHidden, IOnWindowLoaded
	{
		private bool loaded;

		protected override LocalizationKey WindowTitleLocalizationKey
		{
			get { return LocalizationKeys.TabletWindowHome; }
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void OnWindowShow()
		{
			loaded = false;
			TabletBlockBase[] blocks = GetComponentsInChildren<TabletBlockBase>( true );
			for( int i = 0; i < blocks.Length; i++ )
			{
				blocks[i].CheckHighlight();
			}
		}

		public void OnWindowLoaded()
		{
			loaded = true;
		}

		public void OnWindowHidden()
		{
			loaded = false;
		}
	}
}
