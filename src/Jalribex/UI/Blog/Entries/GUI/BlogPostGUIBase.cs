/*
 * Shows one blog entry as a post: the author's avatar and name plus one entry view picked from a
 * serialized pool by entry type and layout format. Initialize always runs Clear first, which
 * clears and disables every pooled entry view, before it fills and enables the matching one.
 * Calling Clear alone leaves the post empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Pelsara.Framework.SubPrefab;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.PlayerData.Blog;
using System.Linq;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public class BlogPostGUIBase : MonoBehaviour
	{
		/// <summary>
		/// Layout variants a post slot can request; each entry view lists the ones it supports in
		/// SupportedFormats.
		/// </summary>
		public enum Format
		{
			Big,
			HorizontalRectangle,
			VerticalRectangle,
		}

		[SerializeField]
		private BlogEntryGUIBase[] availableBlogEntryGui = null;
		[SerializeField]
		private AvatarGUISubPrefab avatarGuiSubPrefab = null;
		[SerializeField]
		private Text playerNameText = null;

		private BlogEntry currentBlogEntry;

		/// <summary>
		/// True after Clear and until the next Initialize.
		/// </summary>
		public bool IsEmpty { get { return currentBlogEntry == null; } }

		public void Initialize(BlogEntry targetBlogEntry, Format format)
		{
			// Clearing first disables every entry view, so a view from a previous entry of another
			// type does not stay visible next to the new one.
			Clear();

			currentBlogEntry = targetBlogEntry;
			avatarGuiSubPrefab.Instance.Display(currentBlogEntry.Player.Avatar, false);
			playerNameText.text = currentBlogEntry.Player.Name;
			BlogEntryGUIBase blogEntryGuiToUse = GetDisplay(currentBlogEntry.Type, format);
			blogEntryGuiToUse.Initialize(currentBlogEntry);
			blogEntryGuiToUse.Enable();	
		}

		public void Clear()
		{
			playerNameText.text = string.Empty;
			currentBlogEntry = null;

			for (int i = 0; i < availableBlogEntryGui.Length; i++)
			{
				BlogEntryGUIBase blogEntryGui = availableBlogEntryGui[i];
				blogEntryGui.Clear();
				blogEntryGui.Disable();
			}
		}

		/// <summary>
		/// Returns the first pooled view whose Type matches and whose SupportedFormats contains the
		/// format, so the order of the serialized array decides between several matches; returns
		/// null when nothing matches.
		/// </summary>
		private BlogEntryGUIBase GetDisplay(BlogEntry.EntryType type, Format format)
		{
			for (int i = 0; i < availableBlogEntryGui.Length; i++)
			{
				BlogEntryGUIBase blogEntryGui = availableBlogEntryGui[i];
				if (blogEntryGui.Type == type
					&& blogEntryGui.SupportedFormats.Contains(format))
				{
					return blogEntryGui;
				}
			}
			return null;
		}
	}
}
