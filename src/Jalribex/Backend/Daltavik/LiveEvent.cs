/*
 * A Unity component connects the Spil SDK's live events to gameplay. Initialize subscribes to SDK
 * callbacks and to the end of the loading transition. Once loading ends and dependencies are
 * ready, it requests a live event. When the SDK reports one available, SetupEvent does several
 * things: it times the event up to its end date, parses the config, creates the drop item, starts
 * loading its image and hooks minigame endings. At each minigame ending, a star-based roll can
 * then award the item. Several methods are tweak actions so they can be triggered by hand.
 */
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.StateMachine;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.Tutorial;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik
{
	[TweakableClass("Backend")]
	[DependsOn(typeof(LocalPlayer))]
	public class LiveEvent : MonoBehaviour
	{
		static Pelsara.Framework.Core.ServiceLocator.ServiceReference<Pelsara.Jalribex.Backend.Daltavik.SpilService> spilService = new Pelsara.Framework.Core.ServiceLocator.ServiceReference<Pelsara.Jalribex.Backend.Daltavik.SpilService>();

		/// <summary>
		/// Lets Initialize run once, so repeated calls do not subscribe the handlers twice.
		/// </summary>
		private bool isInitialized = false;

		[SerializeField]
		private float startDelay;

		private PersistentTimer eventTimer;
		private Texture2D eventItemImage;
		[TweakableField]
		private Items.Item eventItem;
		private LiveEventConfig eventConfig;
		private LiveEventGUI eventGUI;

		public bool IsEventActive
		{
			get
			{
				// OnLiveEventCompleted sets the timer to null, which makes the event inactive
				// right away even before the timer runs out.
				return eventTimer != null && !eventTimer.IsFinished;
			}
		}

		public PersistentTimer EventTimer
		{
			get { return eventTimer; }
		}

		public Texture2D EventItemImage
		{
			get { return eventItemImage; }
		}

		public LiveEventConfig EventConfig
		{
			get { return eventConfig; }
		}

		public void Initialize()
		{
			if (isInitialized)
				return;

			RegisterEvents();
			// The load-end callback leads to WaitForDependencies and then RequestLiveEvent, so the
			// request is sent only after loading and dependencies are done.
			Transition<FinishLoadingTransition>.OnEndTransitionEvent += OnGameLoaded;
			isInitialized = true;
		}

		public void SetLiveEventGUI(LiveEventGUI eventGUI)
		{
			this.eventGUI = eventGUI;
		}

		private void OnDestroy()
		{
			// The transition event is static, so the handler is removed here to stop it from
			// calling into a destroyed component.
			Transition<FinishLoadingTransition>.OnEndTransitionEvent -= OnGameLoaded;
			UnRegisterEvents();
		}

		private void OnGameLoaded()
		{
			this.WaitForDependencies(OnDependenciesReady);
		}

		private void OnDependenciesReady()
		{
			RequestLiveEvent();
		}

		private void ObtainEventItem(MinigameID minigameID)
		{
			if (eventItem != null)
			{
				// Awards DropAmount units and tells the GUI which minigame produced them. The
				// tweak-panel overload passes a null minigame id. SetLiveEventGUI must have been
				// called first.
				eventItem.Obtain(eventConfig.DropAmount, "Get Event Item", TrackLocation.TweakPanel);
				eventGUI.ObtainItem(minigameID, eventConfig.DropAmount);
			}
		}

		[TweakAction]
		public void ObtainEventItem()
		{
			ObtainEventItem(null);
		}

		[TweakAction]
		public void ConsumeEventItem()
		{
			if (eventItem != null)
			{
				eventItem.Consume("Consume Event Item", TrackLocation.TweakPanel);
			}
		}

		[TweakAction]
		public void RequestLiveEvent()
		{
			// Only sends the request; the outcome arrives through the handlers hooked up in
			// RegisterEvents.
			SpilGames.Unity.Spil.Instance.RequestLiveEvent(); 
		}

		[TweakAction]
		public void OpenLiveEvent()
		{
			if (IsEventActive)
			{
				SpilGames.Unity.Spil.Instance.OpenLiveEvent();
			}
		}

		[TweakAction]
		public void OpenLiveEventAfterDelay()
		{
			if (IsEventActive)
			{
				// OpenLiveEvent checks IsEventActive again after the startDelay wait, so an event
				// that ends meanwhile is not opened.
				StartCoroutine(OpenLiveEventCoroutine());
			}
		}

		[TweakAction]
		public LiveEventConfig GetLiveEventConfig()
		{
			string config = SpilGames.Unity.Spil.Instance.GetLiveEventConfig();
			Debug.Log("LiveEvent::GetLiveEventConfig() " + config);
			// After unescaping, the greedy group captures everything between the first json":" and
			// the last "}. That text is parsed as LiveEventConfig. Without a match, the method
			// returns null.
			string decodedConfig = System.Text.RegularExpressions.Regex.Unescape(config);
			Match m = Regex.Match(decodedConfig, @"json\"":\""(.*)\""}");
			if (m.Success)
			{
				var liveEventConfigData = JsonUtility.FromJson<LiveEventConfig>(m.Groups[1].Value);
				return liveEventConfigData;
			}
			return null;
		}

		[TweakAction]
		public long GetLiveEventStartDate()
		{
			// SetupEvent adds this value as seconds to 1970-01-01, so it is read as Unix time in
			// seconds.
			long startDate = SpilGames.Unity.Spil.Instance.GetLiveEventStartDate();
			Debug.Log("LiveEvent::GetLiveEventStartDate() " + startDate);
			return startDate;
		}

		[TweakAction]
		public long GetLiveEventEndDate()
		{
			long endDate = SpilGames.Unity.Spil.Instance.GetLiveEventEndDate();
			Debug.Log("LiveEvent::GetLiveEventEndDate() " + endDate);
			return endDate;
		}

		private void RegisterEvents()
		{
			// Without an SDK instance nothing is subscribed; UnRegisterEvents makes the same
			// check.
			if (SpilGames.Unity.Spil.Instance == null)
				return;

			SpilGames.Unity.Spil.Instance.OnLiveEventAvailable += OnLiveEventAvailable;
			SpilGames.Unity.Spil.Instance.OnLiveEventStageOpen += OnLiveEventStageOpen;
			SpilGames.Unity.Spil.Instance.OnLiveEventNotAvailable += OnLiveEventNotAvailable;
			SpilGames.Unity.Spil.Instance.OnLiveEventMetRequirements += OnLiveEventMetRequirements;
			SpilGames.Unity.Spil.Instance.OnLiveEventError += OnLiveEventError;
			SpilGames.Unity.Spil.Instance.OnLiveEventCompleted += OnLiveEventCompleted;
		}

		private void UnRegisterEvents()
		{
			if (SpilGames.Unity.Spil.Instance == null)
				return;

			SpilGames.Unity.Spil.Instance.OnLiveEventAvailable -= OnLiveEventAvailable;
			SpilGames.Unity.Spil.Instance.OnLiveEventStageOpen -= OnLiveEventStageOpen;
			SpilGames.Unity.Spil.Instance.OnLiveEventNotAvailable -= OnLiveEventNotAvailable;
			SpilGames.Unity.Spil.Instance.OnLiveEventMetRequirements -= OnLiveEventMetRequirements;
			SpilGames.Unity.Spil.Instance.OnLiveEventError -= OnLiveEventError;
			SpilGames.Unity.Spil.Instance.OnLiveEventCompleted -= OnLiveEventCompleted;
		}

		private void OnLiveEventCompleted()
		{
			Debug.Log("LiveEvent::OnLiveEventCompleted()");
			// With no timer, IsEventActive turns false, which stops drops in OnMinigameEnd and
			// stops the event from opening.
			eventTimer = null;
			eventGUI.OnWindowShow();
		}

		private void OnLiveEventError(SpilGames.Unity.Base.SDK.SpilErrorMessage errorMessage)
		{
			Debug.LogError("LiveEvent::OnLiveEventError(" + errorMessage + ")");
		}

		private void OnLiveEventMetRequirements(bool metRequirements)
		{
			Debug.Log("LiveEvent::OnLiveEventMetRequirements(" + metRequirements + ")");
		}

		private void OnLiveEventNotAvailable()
		{
			Debug.Log("LiveEvent::OnLiveEventNotAvailable()");
		}

		private void OnLiveEventStageOpen()
		{
			Debug.Log("LiveEvent::OnLiveEventStageOpen()");
		}

		private void OnLiveEventAvailable()
		{
			Debug.Log("LiveEvent::OnLiveEventAvailable()");
			// Until the tutorial has been played, the event is neither set up nor opened, so it
			// stays inactive.
			if (!SingletonBehaviour<TutorialSystem>.Instance.HasPlayedTutorial()) return;

			SetupEvent();

			StartCoroutine(OpenLiveEventCoroutine());
		}

		private IEnumerator OpenLiveEventCoroutine()
		{
			yield return new WaitForSeconds(startDelay);
			OpenLiveEvent();
		}

		private void SetupEvent()
		{
			// The end date is taken as seconds after the Unix epoch, and the timer runs for the
			// time left from now (UTC). An end 3600 s from now gives a one-hour timer.
			DateTime endDateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(GetLiveEventEndDate());
			eventTimer = new PersistentTimer(endDateTime - System.DateTime.UtcNow, InitialTimerState.Running);
			eventConfig = GetLiveEventConfig();
			if (!String.IsNullOrEmpty(eventConfig.DropItem))
			{
				// The constructor registers this name only if no item with it exists yet.
				var liveEventItem = new LiveEventItem(eventConfig.DropItem);
				if (liveEventItem != null)
				{
					eventItem = liveEventItem;
				}

				SpilGames.Unity.Helpers.GameData.Item item = SpilGames.Unity.Spil.GameData.GetItem(eventConfig.DropItem);
				if (item != null)
				{
					string imagePath = item.GetImagePath();
					// If no image path exists yet, it waits for the SDK's image-load-success
					// callback. Removing the handler first keeps only one subscription alive.
					if (String.IsNullOrEmpty(imagePath))
					{
						SpilGames.Unity.Spil.Instance.OnImageLoadSuccess -= OnEventImageLoadSuccess;
						SpilGames.Unity.Spil.Instance.OnImageLoadSuccess += OnEventImageLoadSuccess;
					}
					else
					{
						LoadImage(imagePath);
					}
				}
			}
			// Removed before subscribing so repeated available events keep a single drop roll.
			Events.Minigames.OnEnd -= OnMinigameEnd;
			Events.Minigames.OnEnd += OnMinigameEnd;
			// Refreshes the window so it shows the new timer and config.
			eventGUI.OnWindowShow();
		}

		private void OnEventImageLoadSuccess(string localPath, SpilGames.Unity.Base.SDK.ImageContext imageContext)
		{
			SpilGames.Unity.Helpers.GameData.Item item = SpilGames.Unity.Spil.GameData.GetItem(eventConfig.DropItem);
			string imagePath = item != null ? item.GetImagePath() : null;
			// While the path is still empty, the subscription stays so a later success callback
			// can retry. Once a path exists, the handler unsubscribes itself and loads the image.
			if (String.IsNullOrEmpty(imagePath))
				return;
			SpilGames.Unity.Spil.Instance.OnImageLoadSuccess -= OnEventImageLoadSuccess;
			LoadImage(imagePath);
		}

		private void OnMinigameEnd(MinigameID obj)
		{
			if (!IsEventActive) return;

			// The star count indexes DropRate. With rates {0.1, 0.3, 0.6}, two stars give a 0.6
			// chance. Star counts outside the array award nothing.
			int starCount = obj.MinigameController.RecipeStep.StarCount;
			if (starCount >= 0 && starCount < eventConfig.DropRate.Length)
			{
				float chance = eventConfig.DropRate[starCount];
				// Unity's Random.value lies in the inclusive range 0 to 1, so a rate of 1 always
				// drops.
				if (UnityEngine.Random.value <= chance)
				{
					ObtainEventItem(obj);
				}
			}
		}

		private void LoadImage(string imagePath)
		{
			// The handler is attached before the load starts and detaches itself on the first
			// loaded image. The image is requested at 110 by 110 in ARGB32.
			SpilGames.Unity.Spil.Instance.OnImageLoaded += OnEventImageLoaded;
			SpilGames.Unity.Spil.Instance.LoadImage(this, imagePath, 110, 110, TextureFormat.ARGB32, false);
		}

		private void OnEventImageLoaded(Texture2D image, string localPath)
		{
			SpilGames.Unity.Spil.Instance.OnImageLoaded -= OnEventImageLoaded;
			this.eventItemImage = image;
			// Refreshes the window so it shows the newly loaded item image.
			eventGUI.OnWindowShow();
		}
	}

	/// <summary>
	/// JsonUtility fills the private serialized fields by their names dropItem, dropAmount and
	/// dropRate from the extracted config JSON.
	/// </summary>
	[Serializable]
	public class LiveEventConfig
	{
		[SerializeField]
		private string dropItem;
		[SerializeField]
		private int dropAmount;
		[SerializeField]
		private float[] dropRate;

		public string DropItem
		{
			get { return dropItem; }
		}

		public int DropAmount
		{
			get { return dropAmount; }
		}

		public float[] DropRate
		{
			get
			{
				// Holds one drop chance per star count, each compared against Random.value in
				// OnMinigameEnd.
				return dropRate;
			}
		}
	}
}
