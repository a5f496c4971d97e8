using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;

namespace Pelsara.Jalribex.Loading
{
	/// <summary>
	/// What the running recipes need loaded, gathered in one load batch: the recipes with their
	/// products and ingredients. The batch is loaded together, and what is in it is kept from being
	/// unloaded while a recipe still runs. The player's data is part of the load: until it is
	/// there, loading is needed.
	/// </summary>
	public static class GlobalLoadables
	{
		private static readonly LoadBatch loadBatch = new LoadBatch();
		private static ServiceReference<RecipeService> recipeService;

		/// <summary>
		/// Gathers the batch again from the recipes running now.
		/// </summary>
		public static void UpdateLoadBatch()
		{
			loadBatch.Clear();
			if( !recipeService.IsReady )
			{
				return;
			}

			var runningRecipes = recipeService.Reference.RunningRecipes;
			for( int i = 0; i < runningRecipes.Count; i++ )
			{
				loadBatch.Add( runningRecipes[i].Recipe );
			}
		}

		public static bool NeedsLoading
		{
			get
			{
				UpdateLoadBatch();
				return LocalPlayer.Instance == null || !loadBatch.IsLoaded;
			}
		}

		public static void Load()
		{
			UpdateLoadBatch();
			loadBatch.Load();
		}

		/// <summary>
		/// False while a running recipe needs the loadable.
		/// </summary>
		public static bool CanUnload( ILoadable loadable )
		{
			UpdateLoadBatch();
			return !loadBatch.Loadables.Contains( loadable );
		}
	}
}
