/*
 * Contract for a Facebook service covering login, publish permissions, the local user, friends and
 * score leaderboards. Most requests report back through a success and fail event pair; logout has
 * only one event. The event types are delegates declared on FacebookService. The most recently
 * loaded user, friends and leaderboard are also exposed as cached properties.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Pelsara.Framework.Social.Facebook
{
	public interface IFacebookService {

		/// <summary>
		/// Login outcome events; login with publish permissions has its own success and fail pair
		/// below.
		/// </summary>
		event FacebookService.VoidDelegate			OnLoginSuccessEvent;
		event FacebookService.ErrorDelegate			OnLoginFailEvent;
		event FacebookService.VoidDelegate			OnLogoutEvent;
		
		event FacebookService.VoidDelegate			OnLoginWithPublishPermissionsSuccessEvent;
		event FacebookService.ErrorDelegate			OnLoginWithPublishPermissionsFailEvent;

		event FacebookService.FacebookUserDelegate 	OnLocalUserLoadedSuccessEvent; 
		event FacebookService.ErrorDelegate 		OnLocalUserLoadFailEvent;
		
		event FacebookService.FacebookUsersDelegate OnFriendsLoadedSuccessEvent;
		event FacebookService.ErrorDelegate 		OnFriendsLoadFailEvent;
		
		event FacebookService.FacebookUsersDelegate OnScoresLoadedSuccessEvent;
		event FacebookService.ErrorDelegate 		OnScoresLoadFailEvent;
		
		event FacebookService.VoidDelegate 			OnScoreSubmitSuccessEvent;
		event FacebookService.ErrorDelegate 		OnScoreSubmitFailEvent;

		/// <summary>
		/// Cached properties return values without starting a request; the matching Load calls are
		/// separate methods.
		/// </summary>
		FacebookUser 						CachedLocalUser { get; }
		List<FacebookUser>					CachedFriends { get; }
		List<FacebookUser>					CachedLeaderboard { get; }
		
		void Login();
		void LoginWithPublishPermissions();
		void LoadFriends();
		void ClearScoreData();
		/// <summary>
		/// The score is a long, the same type that SubmitScore takes in IGameActivitiesProvider.
		/// </summary>
		void SubmitHighscore(long score);
		void Logout();
		bool IsLoggedIn();
		bool HasPublishPermissions();
		void LoadMyInfo();
		void LoadScores();
	}
}
