/*
 * Registers a fixed set of scene-assigned services, plus a newly created game state machine and
 * activities service, with the ServiceLocator. Only the first instance does this; later ones
 * destroy their GameObject. After registering, it activates every child object. RemoveServices
 * removes the same eighteen service types, but only from the instance that registered them.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserData;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.GameState;
using Pelsara.Jalribex.Notifications;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.FakePlayers;
using Pelsara.Jalribex.StateMachine.Game;
using Pelsara.Jalribex.Timers;
using Pelsara.Framework.Time;
using UnityEngine;
using UnityEngine.Serialization;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.GameActivities;

namespace Pelsara.Jalribex.General
{
	public class GeneralServiceReporter : BaseServiceReporter
	{
		[SerializeField]
		private PlayerPrefsUserDataService playerPrefsUserDataService;

		[SerializeField]
		[FormerlySerializedAs( "iapService" )]
		private UnityIAPService unityIAPService;

		[SerializeField]
		private TimeScaleController timeScaleControllerService;

		[SerializeField]
		private PersistentTimerService persistentTimerService;

		[SerializeField]
		private SaraFacebookService facebookService;

		[SerializeField]
		private FriendsService friendsService;
		
		[SerializeField]
		private GameStateService gameStateService;

		[SerializeField]
		private DinnerPartyService dinnerPartyService;
		
		[SerializeField]
		private SaraNotificationService notificationService;

		[SerializeField]
		private QuestService questService;

		[SerializeField]
		private AchievementService achievementService;

		[SerializeField]
		private FakePlayerService fakePlayerService;

		[SerializeField]
		private GameConfigService gameConfigService;

		[SerializeField]
		private SpilEventTrackingService eventTrackingService;

		[SerializeField]
		private DishInventoryService dishInventoryService;

		/// <summary>
		/// Static, so it is shared across instances. Once any instance has registered, every later
		/// one destroys itself instead.
		/// </summary>
		private static bool hasGloballyRegistered = false;
		/// <summary>
		/// Per instance. It keeps a duplicate that destroyed itself from removing services that
		/// belong to the first instance.
		/// </summary>
		private bool hasRegisteredSelf = false;

		[SerializeField]
		private ProgressionService progressionService;

		[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
		private void Initialize()
		{
			RegisterServices( ServiceLocator.Instance );
		}

		protected override void RegisterServices( ServiceLocator locator )
		{
			if( hasGloballyRegistered )
			{
				Destroy( gameObject );
				return;
			}

			hasGloballyRegistered = true;

			locator.RegisterInstance< IUserDataService >( playerPrefsUserDataService );
			locator.RegisterInstance< ITimeScaleController >( timeScaleControllerService );
			locator.RegisterInstance< PersistentTimerService >( persistentTimerService );
			locator.RegisterInstance< SaraFacebookService >( facebookService );
			locator.RegisterInstance< FriendsService >( friendsService );
			locator.RegisterInstance< DinnerPartyService >( dinnerPartyService );
			locator.RegisterInstance< GameStateService >( gameStateService );
			locator.RegisterInstance< ProgressionService >( progressionService );
			locator.RegisterInstance< SaraNotificationService >( notificationService );
			locator.RegisterInstance< QuestService >( questService );
			locator.RegisterInstance< AchievementService >( achievementService );
			locator.RegisterInstance< GameConfigService >( gameConfigService );
			locator.RegisterInstance< FakePlayerService >( fakePlayerService );
			locator.RegisterInstance< SpilEventTrackingService >( eventTrackingService );
			locator.RegisterInstance< DishInventoryService >( dishInventoryService );
			
			// Registered before Start is called, so the machine can already be looked up in the
			// locator when it starts.
			var gameStateMachine = new GameStateMachine();
			locator.RegisterInstance< GameStateMachine >( gameStateMachine );
			gameStateMachine.Start();

			var activitiesService = new SaraGameActivitiesService();
			locator.RegisterInstance< SaraGameActivitiesService >( activitiesService );

			// The IAP service is registered last, after the state machine has started.
			locator.RegisterInstance< IInAppPurchaseService >( unityIAPService );

			hasRegisteredSelf = true;

			// Children are activated only after every service is in the locator, so any child code
			// that runs on activation can already resolve them.
			for( int i = transform.childCount - 1; i >= 0; i-- )
			{
				transform.GetChild( i ).gameObject.SetActive( true );
			}
		}

		protected override void RemoveServices( ServiceLocator locator )
		{
			if( !hasRegisteredSelf )
			{
				return;
			}

			locator.Remove< DishInventoryService >();
			locator.Remove< SpilEventTrackingService >();
			locator.Remove< FakePlayerService >();
			locator.Remove< GameConfigService >();
			locator.Remove< AchievementService >();
			locator.Remove< QuestService >();
			locator.Remove< SaraNotificationService >();
			locator.Remove< GameStateService >();
			locator.Remove< DinnerPartyService >();
			locator.Remove< FriendsService >();
			locator.Remove< SaraFacebookService >();
			locator.Remove< IUserDataService >();
			locator.Remove< ITimeScaleController >();
			locator.Remove< PersistentTimerService >();
			locator.Remove< GameStateMachine >();
			locator.Remove< ProgressionService >();
			locator.Remove< IInAppPurchaseService >();
			locator.Remove< SaraGameActivitiesService >();
		}
	}
}
