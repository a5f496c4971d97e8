using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;

namespace Pelsara.Jalribex.Loading
{
	/// <summary>
	/// Loads a screen's batch and the running recipes' loadables, and unloads what the screen
	/// loaded before and neither of them needs any more.
	/// </summary>
	public static class Loader
	{
		private static readonly List<ILoadable> loaded = new List<ILoadable>();

		public static void Load( LoadBatch batch )
		{
			for( int i = loaded.Count - 1; i >= 0; i-- )
			{
				ILoadable loadable = loaded[i];
				if( !batch.Loadables.Contains( loadable ) && GlobalLoadables.CanUnload( loadable ) )
				{
					loadable.Unload();
				}
			}

			loaded.Clear();
			loaded.AddRange( batch.Loadables );
			batch.Load();
			GlobalLoadables.Load();
		}
	}
}
