/*
 * The tablet window that lists the player's blog entries. On initialization it builds a pool of
 * post holders from the first page, plus cloned group templates until the count of posts passes
 * 20. Each time it shows, all holders are cleared and the first 20 entries at most are assigned in
 * order. After loading, the filled holders are enabled with a staggered scale-in and a sound, and
 * the header shows the blog's name. Hiding clears the holders again.
 */
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.UI.Blog.Entries.GUI;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Blog
{
	public class BlogTabletWindow : TabletContentWindow, Pelsara.Framework.UserInterface.IOnWindowShow, Pelsara.Framework.UserInterface.IOnWindowInitialized, Pelsara.Framework.UserInterface.IOnWindowHide, IOnWindowLoaded
    {
        protected override Localizations.LocalizationKey WindowTitleLocalizationKey
        {
            get { return Localizations.LocalizationKeys.TabletWindowBlog; }
        }

        [SerializeField]
        private BlogPostGroupGUI blogPostFirstPage;
		[SerializeField]
        private BlogPostGroupGUI blogPostGroupTemplate;

        /// <summary>
        /// The holder pool is built once in Setup and reused for every show.
        /// </summary>
        private readonly List<BlogPostHolderGUI> blogPostBases = new List<BlogPostHolderGUI>();

		private const int MAXIMUM_BLOG_POST_COUNT = 20;

		public void OnWindowInitialized(Framework.UserInterface.Window window)
		{
			Setup();
		}

		public void OnWindowShow()
		{
			// Clearing first keeps holders past the new entry count from showing old entries.
			Clear();
			IList<BlogEntry> availableBlogEntries = LocalPlayer.Instance.CombinedBlogEntries;
			int blogPostCount = availableBlogEntries.Count;
			// At most 20 entries are shown, and Setup sizes the pool for that.
			if (blogPostCount > MAXIMUM_BLOG_POST_COUNT)
			{
				blogPostCount = MAXIMUM_BLOG_POST_COUNT;
			}
			for (int i = 0; i < blogPostCount; i++)
			{
				BlogPostHolderGUI blogPostHolder = blogPostBases[i];
				blogPostHolder.Initialize(availableBlogEntries[i]);
			}
		}

		public void OnWindowLoaded()
		{
			for (int i = 0; i < blogPostBases.Count; i++)
		    {
			    BlogPostHolderGUI blogPostHolderGui = blogPostBases[i];
			    // Only holders given an entry in OnWindowShow are enabled. The index i sets each
			    // holder's place in the staggered tween.
			    if (blogPostHolderGui.BlogPostGui.IsEmpty == false)
			    {
				    blogPostHolderGui.Enable();
				    // The pop-in sound plays as each holder's tween starts.
				    UiKitConfiguration.DoScaleInTweenY(blogPostHolderGui.transform, i).OnPlay(() => AudioController.Play("menu_element_pop_in"));
			    }
		    }

			// The header title is set to the player's blog name once the window has loaded.
			HeaderWindow.SetTitle(LocalPlayer.Instance.BlogName);
		}

        private void Setup()
        {
			// The template is deactivated, so it only serves as a source for copies.
			blogPostGroupTemplate.gameObject.SetActive(false);
			int uses = 0;
			BlogPostGroupGUI blogPostGroupGui = blogPostFirstPage;
			{
				blogPostBases.AddRange(blogPostGroupGui.AvailableBlogPostHolderGuis);
				uses += blogPostGroupGui.BlogPostsCount;
			}
			// The loop keeps adding groups while uses is 20 or less. With a first page of 4 posts
			// and groups of 6, uses goes 4, 10, 16, 22, so three clones are made.
			while (uses <= MAXIMUM_BLOG_POST_COUNT)
			{
				blogPostGroupGui = blogPostGroupTemplate.InstantiateAsSibling();
				blogPostBases.AddRange(blogPostGroupGui.AvailableBlogPostHolderGuis);
				uses += blogPostGroupGui.BlogPostsCount;
			}
        }

        private void Clear()
        {
            for (int i = 0; i < blogPostBases.Count; i++)
            {
                BlogPostHolderGUI blogPostHolder = blogPostBases[i];
                blogPostHolder.Clear();
                blogPostHolder.Disable();
            }
        }

        public void OnWindowHide()
        {
            Clear();
        }
    }
}
