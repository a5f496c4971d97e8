/*
 * Shows the player's latest blog entry on the tablet home screen, or a locked overlay when there
 * is none. OnGetLoadables reads the entry and queues its texture for loading, and OnWindowLoaded
 * then copies that texture into every image. OnWindowShow resets both overlays and repeats the
 * lookup, so a reopened window reflects current data.
 */
using System.Collections.Generic;
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.UI.Loading;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockBlog : TabletBlockBase, IOnWindowShow, IOnWindowLoaded, IOnWindowGetLoadables
	{
		[SerializeField]
		private RawImage[] blogImages = null;
		
		[SerializeField]
		private GameObject lockedGameObject = null;
		[SerializeField]
		private GameObject progressGameObject = null;
		
		[SerializeField]
		private Text blogName = null;
		
		/// <summary>
		/// Set from LocalPlayer.LastBlogEntry in both OnGetLoadables and OnWindowShow; null selects
		/// the locked state.
		/// </summary>
		private DinnerPartyBlogEntry currentBlogPost;
		#region IOnWindowGetLoadables implementation
		public void OnGetLoadables( IList<ILoadable> loadables )
		{
			currentBlogPost = LocalPlayer.Instance.LastBlogEntry;
			if( currentBlogPost != null )
			{
				loadables.Add( currentBlogPost.GUITexture );
			}
		}
		#endregion
		
		#region IOnWindowLoaded implementation
		public void OnWindowLoaded()
		{
			if( currentBlogPost == null )
			{
				lockedGameObject.SetActive( true );
				return;
			}
			
			foreach( RawImage image in blogImages )
			{
				image.texture = currentBlogPost.GUITexture.Texture;
			}
			
			progressGameObject.SetActive( true );
		}
		#endregion
		
		#region IOnWindowShow implementation
		public void OnWindowShow()
		{
			lockedGameObject.SetActive( false );
			progressGameObject.SetActive( false );
			
			currentBlogPost = LocalPlayer.Instance.LastBlogEntry;
			blogName.text = LocalPlayer.Instance.BlogName;
			// Called directly so the images refresh on every show, not only after the window's
			// load pass.
			OnWindowLoaded();
		}
		#endregion
	}
}
