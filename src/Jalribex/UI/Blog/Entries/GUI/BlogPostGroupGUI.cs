/*
 * Groups several post holders so they are shown or hidden together; AnyActive lets a holder hide
 * the whole group once none of its posts is visible.
 */
using UnityEngine;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public class BlogPostGroupGUI : MonoBehaviour
	{
		[SerializeField]
		private BlogPostHolderGUI[] availableBlogPostHolderGuis = null;

		public BlogPostHolderGUI[] AvailableBlogPostHolderGuis { get { return availableBlogPostHolderGuis; } }

		public int BlogPostsCount { get { return availableBlogPostHolderGuis.Length; } }

		/// <summary>
		/// True when at least one holder's post object is active in the hierarchy; false for an
		/// empty array.
		/// </summary>
		public bool AnyActive
		{
			get
			{
				int active = 0;
				for (int i = 0; i < availableBlogPostHolderGuis.Length; i++)
				{
					if (availableBlogPostHolderGuis[i].BlogPostGui.gameObject.activeInHierarchy)
					{
						active++;
					}
				}

				if (active > 0)
				{
					return true;
				}
				return false;
			}
		}
	}
}
