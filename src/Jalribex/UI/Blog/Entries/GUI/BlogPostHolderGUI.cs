/*
 * Binds one post slot to a fixed layout format and to its group. Initialize fills the post and
 * shows the group. Disable hides the post and then hides the group only if no sibling post is
 * still active.
 */
using UnityEngine;
using Pelsara.Jalribex.PlayerData.Blog;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public class BlogPostHolderGUI : MonoBehaviour
	{
		[SerializeField]
		private BlogPostGUIBaseSubPrefab blogPostBaseSubPrefab = null;

		[SerializeField]
		private BlogPostGUIBase.Format format;

		[SerializeField]
		private BlogPostGroupGUI group = null;

		public BlogPostGUIBase BlogPostGui { get { return blogPostBaseSubPrefab.Instance; } }

		public void Initialize(BlogEntry blogEntry)
		{
			blogPostBaseSubPrefab.Instance.Initialize(blogEntry, format);
			group.gameObject.SetActive(true);
		}

		public void Enable()
		{
			blogPostBaseSubPrefab.Instance.gameObject.SetActive(true);
		}

		public void Clear()
		{
			blogPostBaseSubPrefab.Instance.Clear();
		}

		public void Disable()
		{
			blogPostBaseSubPrefab.Instance.gameObject.SetActive(false);
			if (!group.AnyActive)
			{
				group.gameObject.SetActive(false);
			}
		}
	}
}
