/*
 * Base for a GUI piece that renders one blog entry type inside a post; it lists the post formats
 * it can appear in, Enable and Disable toggle its GameObject, and Initialize and Clear are empty
 * hooks for subclasses.
 */
using UnityEngine;

using Pelsara.Jalribex.PlayerData.Blog;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public abstract class BlogEntryGUIBase : MonoBehaviour
	{
		public abstract BlogEntry.EntryType	Type { get; }

		/// <summary>
		/// Editable in the inspector; defaults to Big and both rectangle formats.
		/// </summary>
		[SerializeField]
		private BlogPostGUIBase.Format[]	supportedFormats	= new BlogPostGUIBase.Format[] { BlogPostGUIBase.Format.Big, BlogPostGUIBase.Format.HorizontalRectangle, BlogPostGUIBase.Format.VerticalRectangle };

		public BlogPostGUIBase.Format[] SupportedFormats
		{
			get
			{
				return supportedFormats;
			}
		}

		public virtual void Initialize(BlogEntry targetBlogEntry)
		{

		}

		public void Enable()
		{
			gameObject.SetActive(true);
		}

		public void Disable()
		{
			gameObject.SetActive(false);
		}

		public virtual void Clear()
		{

		}
	}
}
