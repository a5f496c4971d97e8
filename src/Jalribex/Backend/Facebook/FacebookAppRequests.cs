using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Framework.Social.Facebook.SimpleJSON;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.PlayerData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Facebook
{

	[TweakableClass("Backend")]
	public class FacebookAppRequests : MonoBehaviour
	{
		/// <summary>
		/// Dispatched after a new App Request has been received and parsed.
		/// </summary>
		public event Action<FacebookAppRequest> OnNewAppRequestEvent;

		/// <summary>
		/// Dispatched after an App Request was deleted from Facebook
		/// the delete request returned with no error
		/// </summary>
		public event Action<FacebookAppRequest> OnAppRequestDeletedEvent;


		[TweakableField][SerializeField]
		private float updateEveryXSeconds = 30f;

		private ServiceReference<SaraFacebookService> facebookService;

		[TweakableField(TweakFlag.ReadOnly)]
		private List<FacebookAppRequest> appRequests = new List<FacebookAppRequest>();
		/// <summary>
		/// Index of every tracked request by id; kept in step with appRequests so the poll can skip
		/// ids it has already seen.
		/// </summary>
		private Dictionary<string, FacebookAppRequest> appRequestsIdToAppRequest = new Dictionary<string, FacebookAppRequest>();

		private Routine updateRoutine;

		/// <summary>
		/// Built once on first access; it wraps appRequests rather than copying it, so later adds
		/// and removals show through.
		/// </summary>
		private IList<FacebookAppRequest> readOnlyAppRequests;

		public IList<FacebookAppRequest> AppRequests
		{
			get
			{
				if (readOnlyAppRequests == null)
				{
					readOnlyAppRequests = appRequests.AsReadOnly();
				}

				return readOnlyAppRequests;
			}
		}

		private void Awake()
		{
			// Polling only starts once a login succeeds, so no requests are fetched before then.
			facebookService.Reference.OnLoginSuccessEvent += OnLoggedIn;
			facebookService.Reference.OnFriendsLoadedSuccessEvent += OnFriendsLoaded;
		}



		private void OnFriendsLoaded(List<FacebookUser> facebookUsers)
		{
			for (int i = 0; i < facebookUsers.Count; i++)
			{
				FacebookUser user = facebookUsers[i];
				// Adds one tweak action per loaded friend; a second friends load adds them again.
				if (TweakPanel.BuildHasTweakPanel)
				{
					TweakPanel.AddTweakAction(this, () =>
					{
						SendAppRequest(user, "TWEAK_TEST", "Hello from the Tweak Panel");
					}, "App Request to " + user.Name, DoAfterAction.Refresh);
				}
			}
		}

		[TweakAction]
		private void DeleteOldestAppRequest()
		{
			if (appRequests.Count == 0)
			{
				return;
			}

			// Ties on CreatedTime are broken by list order, since First returns the earliest
			// match.
			DateTime oldestTime = appRequests.Min(ar => ar.CreatedTime);

			Delete(appRequests.First(ar => ar.CreatedTime == oldestTime));
		}

		public void Delete(FacebookAppRequest appRequest)
		{
			// A request already marked deleted is ignored, so repeat calls send no second DELETE.
			if (appRequest.IsDeleted)
			{
				return;
			}

			global::Facebook.Unity.FB.API("/" + appRequest.Id, global::Facebook.Unity.HttpMethod.DELETE, result =>
			{
				// Local state only changes after Facebook reports success; on error the request
				// stays listed and can be deleted again.
				if (String.IsNullOrEmpty(result.Error))
				{
					appRequests.Remove(appRequest);
					appRequestsIdToAppRequest.Remove(appRequest.Id);
					// The flag is set only after the id is removed from both collections, so the
					// guard above applies after success only.
					appRequest.SetDeleted();

					DispatchOnAppRequestDeletedEvent(appRequest);
				}
				else
				{
					Debug.LogError(result.Error);
				}
			});
		}

		private void DispatchOnAppRequestDeletedEvent(FacebookAppRequest appRequest)
		{
			if (OnAppRequestDeletedEvent != null)
			{
				OnAppRequestDeletedEvent(appRequest);
			}
		}

		private void DispatchOnNewRequestEvent(FacebookAppRequest appRequest)
		{
			if (OnNewAppRequestEvent != null)
			{
				OnNewAppRequestEvent(appRequest);
			}
		}

		/// <summary>
		/// Sends an App request to the specified player with a payload containing the specified data.
		/// </summary>
		/// <param name="toId">To identifier.</param>
		/// <param name="data">Data.</param>
		/// <param name="message">Message.</param>
		private void SendAppRequestWithUserAccess(string toId, string data, string message, OnSeasoningSentDelegate callback)
		{
			// The message parameter is not passed on; every request shows the same fixed text, and
			// the JSON payload travels in the data argument.
			global::Facebook.Unity.FB.AppRequest("Hello from Sara app request", new string[] { toId }, null, null, null, data, string.Empty, result =>
			{
				if (!string.IsNullOrEmpty(result.Error))
				{
					Debug.LogError(result.Error);
					// The callback is optional; error, cancel and success each report at most
					// once.
					if (callback != null)
					{
						callback(false, result.Error);
					}
				}
				else if (result.Cancelled)
				{
					if (callback != null)
					{
						callback(false, "Cancelled");
					}
				}
				else
				{
					if (callback != null)
					{
						callback(true, null);
					}
					Debug.Log(result.RawResult);
				}
			});
		}

		/// <summary>
		/// Sends an App request to the specified player with a payload containing the specified data.
		/// </summary>
		/// <param name="toId">To identifier.</param>
		/// <param name="data">Data.</param>
		/// <param name="message">Message.</param>
		public void SendAppRequest(string toId, string data, string message, OnSeasoningSentDelegate callback = null)
		{
			// The payload wraps the caller's data with the sender's id, for example
			// {"data":"TWEAK_TEST","from":"<local user id>"}.
			FullSerializer.fsData fsData = FullSerializer.fsData.CreateDictionary();
			fsData.AsDictionary["data"] = new FullSerializer.fsData(data);
			// Requires the local user to be cached, so call only after login.
			fsData.AsDictionary["from"] = new FullSerializer.fsData(facebookService.Reference.CachedLocalUser.Id);

			string json = FullSerializer.fsJsonPrinter.CompressedJson(fsData);

			SendAppRequestWithUserAccess(toId, json, message, callback);
		}

		public void SendAppRequest(FacebookUser to, string data, string message)
		{
			SendAppRequest(to.Id, data, message, null);
		}

		private void OnLoggedIn()
		{
			// A new login restarts the poll instead of running a second loop beside the first.
			if (updateRoutine != null)
			{
				updateRoutine.Stop();
				updateRoutine = null;
			}

			updateRoutine = Routine.Start(UpdateAppRequests(), this);
		}

		/// <summary>
		/// Queries Facebook every so often to fetch new app requests
		/// and dispatches an on app request event for each new request found
		/// </summary>
		private IEnumerator UpdateAppRequests()
		{
			// Runs until stopped or the owner is gone; each pass sends one GET and then waits
			// without waiting for the reply.
			while (true)
			{
				// Query me/apprequests
				global::Facebook.Unity.FB.API("/me/apprequests", global::Facebook.Unity.HttpMethod.GET, result =>
				{
					// On failure this pass is skipped and the next one tries again after the
					// interval.
					if (!string.IsNullOrEmpty(result.Error) || result.ResultDictionary == null)
					{
						Debug.LogError(result.Error);
						return;
					}

					IList<object> data = result.ResultDictionary["data"] as IList<object>;
					for (int i = 0; i < data.Count; i++)
					{
						IDictionary<string, object> arData = data[i] as IDictionary<string, object>;
						string appRequestId = arData["id"] as string;

						// Ids already known are skipped, so each request raises the new-request
						// event once while tracked. A deleted id is no longer in the index and
						// would be treated as new if it came back.
						if (!appRequestsIdToAppRequest.ContainsKey(appRequestId))
						{
							// We found a new app request. We'll fire an event and add it to our internal list
							FacebookAppRequest appRequest = FacebookAppRequest.ParseJson(this, arData);
							appRequestsIdToAppRequest[appRequestId] = appRequest;
							appRequests.Add(appRequest);

							Debug.Log("New app request: " + appRequest);
							DispatchOnNewRequestEvent(appRequest);
						}
					}
				});

				// At the default 30 seconds, the game asks for requests about twice a minute.
				yield return new WaitForSeconds(updateEveryXSeconds);
			}
		}


		public delegate void OnSeasoningSentDelegate(bool success, string errorMessage);
	}
}
