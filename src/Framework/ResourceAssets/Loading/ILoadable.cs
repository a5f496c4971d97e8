/*
 * Contracts for objects that load and unload themselves, and can list other loadables they depend
 * on.
 */
namespace Pelsara.Framework.ResourceAssets.Loading
{
	public interface ILoadable
	{
		void Load();
		void Unload();
		
		bool IsLoaded { get; }
	}

	public interface ILoadableWithDependencies : ILoadable
	{
		ILoadable[] LoadingDependencies { get; }
	}
}
