/*
 * Loadable texture that photographs a dinner party table. Its dependencies are the entry's table
 * visual data and the served prefab of each recipe in the session, so the loader can bring those
 * in before Load runs. Load sets up the shared table visuals controller for the entry, renders a
 * photo without center pieces into a render texture, then restores the center pieces and resets
 * the table. Unload releases the render texture, except for the player's latest blog entry, whose
 * photo is kept.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.General;
using static Pelsara.Jalribex.Gameplay.Locations.LocationID;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.TableVisuals;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public class DinnerPartyTexture : LoadableTexture, ILoadableWithDependencies
	{
		private DinnerPartyBlogEntry dinnerPartyBlogEntry;
		private RenderTexture renderTexture;
		private Vector2 resolution;

		/// <summary>
		/// Defaults to a 512 by 512 photo.
		/// </summary>
		public DinnerPartyTexture(DinnerPartyBlogEntry dinnerPartyBlogEntry) : this(dinnerPartyBlogEntry, new Vector2(512f, 512f)) { }

		public DinnerPartyTexture(DinnerPartyBlogEntry dinnerPartyBlogEntry, Vector2 resolution)
		{
			this.resolution = resolution;
			this.dinnerPartyBlogEntry = dinnerPartyBlogEntry;
			int length = dinnerPartyBlogEntry.DinnerPartySession.Recipes.Count;
			// Slot 0 holds the table visual data and slots 1..n hold the recipes' served prefabs.
			// For example, a session with 3 recipes gives 4 dependencies.
			this.LoadingDependencies = new ILoadable[1 + length];
			LoadingDependencies[0] = dinnerPartyBlogEntry.TableVisualData;
			IList<SelectedRecipe> recipes = dinnerPartyBlogEntry.DinnerPartySession.Recipes;
			for (int i = 0; i < recipes.Count; i++)
			{
				LoadingDependencies[i + 1] = recipes[i].Recipe.ServedPrefab;
			}
		}

		public override void Load()
		{
			TableVisualsController tableVisualsController = DinnerPartyLocationIDs.Visuals.Get<TableVisualsController>();
			tableVisualsController.VisualizeDinnerPartySession(dinnerPartyBlogEntry);

			// Center pieces are hidden only while the photo is taken and are shown again right
			// after.
			tableVisualsController.HideCategory(TableItemCategory.CenterPieces);
			this.renderTexture = tableVisualsController.GetPhoto(resolution);
			tableVisualsController.ShowCategory(TableItemCategory.CenterPieces);

			// Resets the shared table visuals once the photo has been captured.
			tableVisualsController.Reset(false);
		}

		public override void Unload()
		{
			// The latest blog entry's photo stays loaded across Unload calls, so IsLoaded stays
			// true for it.
			if (dinnerPartyBlogEntry == LocalPlayer.Instance.LastBlogEntry)
			{
				return;
			}
			if (renderTexture != null)
			{
				RenderTextures.SafeRelease(renderTexture);
				renderTexture = null;
			}
		}

		public override bool IsLoaded
		{
			get
			{
				// The loaded state is just whether a render texture is held.
				return renderTexture != null;
			}
		}

		public override bool CanBeLoaded
		{
			get
			{
				return true;
			}
		}

		public override Texture Texture
		{
			get
			{
				return renderTexture;
			}
		}

		public override string ToString()
		{
			return GetType().Name + " " + dinnerPartyBlogEntry;
		}

		public ILoadable[] LoadingDependencies { get; private set; }
	}
}
