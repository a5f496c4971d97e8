/*
 * Entry view for cuisine blog entries. Initialize sets the localized unlock title with the cuisine
 * name and hides the image. The window loader then collects the cuisine's presentation texture
 * through OnGetLoadables, and OnWindowLoaded shows it. Initialize must run before loadables are
 * gathered, or no texture is requested.
 */
using Pelsara.Localizations;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.UI.Loading;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public sealed class CuisineBlogEntryGUI : BlogEntryGUIBase, IOnWindowGetLoadables, IOnWindowLoaded
	{
		[SerializeField]
		private RawImage rawImage = null;
		[SerializeField]
		private Text titleText = null;

		private CuisineBlogEntry content;

		public override BlogEntry.EntryType Type { get { return BlogEntry.EntryType.Cuisine; } }

		public void OnGetLoadables(IList<ILoadable> loadables)
		{
			if (content != null && content.Cuisine != null)
			{
				loadables.Add(content.Cuisine.PresentationGUITexture);
			}
		}

		public void OnWindowLoaded()
		{
			if (content != null && content.Cuisine != null)
			{
				rawImage.texture = content.Cuisine.PresentationGUITexture.Texture;
				rawImage.gameObject.SetActive(true);
			}
		}

		public override void Initialize(BlogEntry targetBlogEntry)
		{
			// The cast relies on the view having been chosen by matching Type, so the entry is a
			// CuisineBlogEntry.
			content = (CuisineBlogEntry) targetBlogEntry;
			titleText.text = string.Format(LocalizationKeys.TabletBlogUnlock.Localized, content.Cuisine.DisplayName);
			// The image stays hidden until OnWindowLoaded assigns the loaded texture.
			rawImage.gameObject.SetActive(false);
		}

		public override void Clear()
		{
			base.Clear();
			content = null;
			rawImage.texture = null;
		}
	}
}
