/*
 * Switches between friend-list content and a Facebook login prompt depending on login state. A
 * click opens the friends list when logged in and otherwise starts a login. The login success
 * event is subscribed once when the window initializes, so a successful login flips the content
 * without waiting for the next show.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	public class TabletBlockFriendsList : TabletBlockBase, IOnWindowShow, IOnWindowInitialized
	{
		private ServiceReference<SaraFacebookService> facebookService;
		private ServiceReference<PopupWindowService> popupWindowService;
		
		[SerializeField]
		private GameObject friendListContent = default;
		
		[SerializeField]
		private GameObject facebookLoginContent = default;
		
		#region IOnWindowInitialized implementation
		public void OnWindowInitialized( Window window )
		{
			facebookService.Reference.OnLoginSuccessEvent += OnLoginSuccess;
		}
		#endregion
		
		private void OnDestroy()
		{
			// Unsubscribes through CachedReference, and skips the step when that reference is
			// null.
			if( facebookService.CachedReference != null )
			{
				facebookService.CachedReference.OnLoginSuccessEvent -= OnLoginSuccess;
			}
		}
		#region IOnWindowShow implementation
		public void OnWindowShow()
		{
			SetLoggedInToFacebook( facebookService.Reference.IsLoggedIn() );
		}
		#endregion
		#region IPointerClickHandler implementation
		public override void OnPointerClick( PointerEventData eventData )
		{
			base.OnPointerClick( eventData );
			if( facebookService.Reference.IsLoggedIn() )
			{
				windowService.Reference.Open( WindowID.Main.FriendsList );
			}
			else
			{
				facebookService.Reference.Login();
			}
		}
		#endregion
		
		private void OnLoginSuccess()
		{
			SetLoggedInToFacebook( true );
		}
		
		/// <summary>
		/// The two objects are always set to opposite states, so exactly one of them is active.
		/// </summary>
		private void SetLoggedInToFacebook( bool isLoggedIn )
		{
			friendListContent.SetActive( isLoggedIn );
			facebookLoginContent.SetActive( !isLoggedIn );
		}
	}
}
