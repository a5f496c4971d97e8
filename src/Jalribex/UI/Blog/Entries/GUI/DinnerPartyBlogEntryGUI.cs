/*
 * Entry view for dinner party blog entries. It shows the session's total score as an int and a
 * stamp sprite chosen by score label. The rendered table photo in content.GUITexture is added to
 * the window's loadables only once Initialize has set content, and it is shown in OnWindowLoaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Framework.Attributes;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.UI.Loading;

namespace Pelsara.Jalribex.UI.Blog.Entries.GUI
{
	public sealed class DinnerPartyBlogEntryGUI : BlogEntryGUIBase, IOnWindowLoaded, IOnWindowGetLoadables
	{
		[SerializeField]
		private Text dishScore = null;
		[SerializeField]
		private RawImage rawImage = null;
		[SerializeField]
		private Image stampHolder = null;

		[SerializeField]
		[EnumAsIndex(typeof(ScoreLabel))]
		private Sprite[] stamps = null;

		private DinnerPartyBlogEntry content;

		public override BlogEntry.EntryType Type { get { return BlogEntry.EntryType.DinnerParty; } }

		public void OnGetLoadables(IList<ILoadable> loadables)
		{
			if (content != null)
			{
				loadables.Add(content.GUITexture);
			}
		}

		public void OnWindowLoaded()
		{
			if (content != null)
			{
				rawImage.texture = content.GUITexture.Texture;
				rawImage.gameObject.SetActive(true);
			}
		}

		public override void Initialize(BlogEntry targetBlogEntry)
		{
			content = (DinnerPartyBlogEntry) targetBlogEntry;
			// The int cast truncates toward zero, so a fractional total such as 87.9 displays as
			// 87.
			dishScore.text = ((int) content.DinnerPartySession.Score.TotalScore).ToString();
			stampHolder.sprite = stamps[(int)content.DinnerPartySession.Score.ScoreLabel];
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
