using System.Collections.Generic;

namespace Pelsara.Framework.ResourceAssets.Loading
{
	/// <summary>
	/// Loadables gathered to be loaded together. Adding one adds its dependencies before it, and
	/// each loadable is held once, so loading in order loads every dependency first.
	/// </summary>
	public class LoadBatch : ILoadable
	{
		private readonly NonNullList<ILoadable> loadables = new NonNullList<ILoadable>();

		public IList<ILoadable> Loadables => loadables;

		public void Add( ILoadable loadable )
		{
			if ( loadable == null || loadables.Contains( loadable ) )
			{
				return;
			}

			ILoadableWithDependencies withDependencies = loadable as ILoadableWithDependencies;
			if ( withDependencies != null && withDependencies.LoadingDependencies != null )
			{
				foreach ( ILoadable dependency in withDependencies.LoadingDependencies )
				{
					Add( dependency );
				}
			}

			loadables.Add( loadable );
		}

		public void Clear()
		{
			loadables.Clear();
		}

		public void Load()
		{
			foreach ( ILoadable loadable in loadables )
			{
				if ( !loadable.IsLoaded )
				{
					loadable.Load();
				}
			}
		}

		/// <summary>
		/// Unloads in reverse order, so a loadable goes before the dependencies it was added with.
		/// </summary>
		public void Unload()
		{
			for ( int i = loadables.Count - 1; i >= 0; i-- )
			{
				Loadables[i].Unload();
			}
		}

		public bool IsLoaded => loadables.TrueForAll( loadable => loadable.IsLoaded );
	}
}
