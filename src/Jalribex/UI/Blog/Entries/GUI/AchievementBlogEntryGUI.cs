/*
 * Shows a blog entry of the achievement type, with the achievement's display name as its title.
 * Clear drops the stored entry after the base clear.
 */
using Pelsara.Jalribex.PlayerData.Blog;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public sealed class AchievementBlogEntryGUI : BlogEntryGUIBase
	{
		public override BlogEntry.EntryType Type
		{
			get { return BlogEntry.EntryType.Achievement; }
		}

		[SerializeField]
		private Text titleText;

		private PlayerData.Blog.AchievementBlogEntry content;

		public override void Initialize(BlogEntry targetBlogEntry)
		{
			// The entry must be an AchievementBlogEntry, because a direct cast throws for any
			// other type.
			content = (AchievementBlogEntry)targetBlogEntry;
			titleText.text = content.Achievement.DisplayName;
		}

		public override void Clear()
		{
			// The base clear runs before the stored entry is dropped.
			base.Clear();
			content = null;
		}
	}
}
