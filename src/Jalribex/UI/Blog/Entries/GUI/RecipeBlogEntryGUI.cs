/*
 * Entry view for recipe blog entries. Initialize sets the localized unlock title with the recipe
 * name and hides the image. OnGetLoadables requests the recipe's presentation texture, and
 * OnWindowLoaded shows it. Clear drops the entry and the texture, so OnGetLoadables adds nothing
 * until the next Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Localizations;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public sealed class RecipeBlogEntryGUI : BlogEntryGUIBase, IOnWindowGetLoadables, IOnWindowLoaded
	{
		[SerializeField]
		private RawImage rawImage = null;
		[SerializeField]
		private Text titleText = null;

		private RecipeBlogEntry content;

		public override BlogEntry.EntryType Type { get { return BlogEntry.EntryType.Recipe; } }

		public void OnGetLoadables(IList<ILoadable> loadables)
		{
			if (content != null && content.Recipe != null)
			{
				loadables.Add(content.Recipe.PresentationGUITexture);
			}
		}

		public void OnWindowLoaded()
		{
			if (content != null && content.Recipe != null)
			{
				rawImage.texture = content.Recipe.PresentationGUITexture.Texture;
				rawImage.gameObject.SetActive(true);
			}
		}

		public override void Initialize(BlogEntry targetBlogEntry)
		{
			// The cast relies on the view having been chosen by matching Type, so the entry is a
			// RecipeBlogEntry.
			content = (RecipeBlogEntry) targetBlogEntry;
			titleText.text = string.Format(LocalizationKeys.TabletBlogUnlock.Localized, content.Recipe.DisplayName);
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
