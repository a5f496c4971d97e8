/*
 * Holds the game's global signals as public static delegate fields in nested static classes, one
 * class per game area, so any code can subscribe or raise a signal without a reference to the
 * sender. The fields themselves are the shared state for the whole process. Listeners run in the
 * order they were added; if one throws, the later ones are skipped and the exception reaches
 * whoever raised the signal. Because these are fields, not events, assigning with = instead of +=
 * replaces every listener at once.
 */
using System;
using Pelsara.Jalribex.Gameplay.Achievements;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.PlayerData.Seasoning;
using Pelsara.Jalribex.TableVisuals;

namespace Pelsara.Jalribex
{
	/// <summary>
	/// The game's events, grouped by what they are about. Each is a delegate that starts with an
	/// empty handler, so listeners add and remove themselves with += and -= and a dispatch (Dispatch,
	/// Invoke or a call) reaches every listener, none at all being no error.
	/// </summary>
	public static class Events
	{
		public static class Recipes
		{
			public static Action<RecipeController> OnStartNew = delegate { };
			public static Action<RecipeController> OnCompleted = delegate { };
			/// <summary>
			/// The step passed is the one that changed state; the controller is the recipe it
			/// belongs to.
			/// </summary>
			public static Action<RecipeController, RecipeStep> OnStepStarted = delegate { };
			public static Action<RecipeController, RecipeStep> OnStepResumed = delegate { };
			public static Action<RecipeController, RecipeStep> OnStepSuspended = delegate { };
			public static Action<RecipeController, RecipeStep> OnStepCompleted = delegate { };
			public static Action<Recipe> OnUnlocked = delegate { };
			public static Action<Recipe, float> OnHighScore = delegate { };
			public static Action<Recipe, int> OnDishMasteryLevelUp = delegate { };

			/// <summary>
			/// About the recipe the player is working on.
			/// </summary>
			public static class Focussed
			{
				/// <summary>
				/// Both arguments have the same type, so a listener must keep to the order the
				/// raising code uses.
				/// </summary>
				public static Action<RecipeController, RecipeController> OnChanged = delegate { };
				public static Action<RecipeStep> OnStepCompleted = delegate { };
				/// <summary>
				/// Takes no arguments, unlike Recipes.OnCompleted, so a handler cannot be moved
				/// between the two without a new signature.
				/// </summary>
				public static Action OnCompleted = delegate { };
			}
		}

		public static class DinnerParties
		{
			public static Action<DinnerPartySession> OnStarted = delegate { };
			/// <summary>
			/// Separate from DinnerPartySession.OnCompletedEvent, which CheckCompleted raises on
			/// the session itself; a listener on one does not hear the other.
			/// </summary>
			public static Action<DinnerPartySession> OnCompleted = delegate { };
			public static Action<DinnerPartySession> OnDisplayed = delegate { };
			public static Action OnFarewell = delegate { };
		}

		public static class Quests
		{
			public static Action<Quest> OnStarted = delegate { };
			public static Action<Quest> OnProgressUpdated = delegate { };
			public static Action<Quest> OnCompleted = delegate { };
			public static Action<Quest> OnDiscarded = delegate { };
			public static Action<Quest> OnCancelled = delegate { };
			/// <summary>
			/// A different delegate from Social.Facebook.OnImpression despite the same name and
			/// signature.
			/// </summary>
			public static Action<string> OnImpression = delegate { };
		}

		public static class DailyChallenge
		{
			public static Action<DailyChallengeQuest> OnStarted = delegate { };
			public static Action<DailyChallengeQuest> OnProgressUpdated = delegate { };
			public static Action<DailyChallengeQuest> OnCompleted = delegate { };
		}

		public static class Achievements
		{
			public static Action<Achievement> OnProgressUpdated = delegate { };
			public static Action<Achievement> OnCompleted = delegate { };
		}

		public static class Cuisines
		{
			public static Action<Cuisine> OnUnlocked = delegate { };
			public static Action<Cuisine> OnComplete = delegate { };
		}

		/// <summary>
		/// Inside Events, nested names such as Cuisines, KitchenVisuals, Minigames and Achievements
		/// hide the namespaces with the same last segment. Types from those namespaces are
		/// therefore reached through the using directives.
		/// </summary>
		public static class KitchenVisuals
		{
			public static Action<KitchenVisual> OnUnlocked = delegate { };
			public static Action<KitchenVisual> OnShown = delegate { };
		}

		public static class Minigames
		{
			public static Action<MinigameID> OnStart = delegate { };
			public static Action<MinigameID> OnEnd = delegate { };
			public static Action<MinigameID> OnCookingCraze = delegate { };
		}

		public static class Player
		{
			public static Action<int> OnLevelUp = delegate { };
		}

		public static class Blog
		{
			public static Action<int> OnCollectCurrency = delegate { };
		}

		public static class TableItems
		{
			/// <summary>
			/// Equip, unequip and preview pass the item as a string, while OnSelect passes the
			/// TableItem object.
			/// </summary>
			public static Action<string> OnEquip = delegate { };
			public static Action<string> OnUnequip = delegate { };
			public static Action<string> OnPreview = delegate { };
			public static Action<TableItem> OnSelect = delegate { };
		}

		public static class GameState
		{
			public static Action OnLoaded = delegate { };
			public static Action OnGameResumed = delegate { };
		}

		public static class Notifications
		{
			public static Action<string> OnSent = delegate { };
			public static Action<string> OnOpened = delegate { };
		}

		public static class Tutorials
		{
			public static Action OnComplete = delegate { };
			public static Action<string, int> OnTutorialStepComplete = delegate { };

			/// <summary>
			/// Reads the field when called, so it reaches whatever listeners are subscribed at that
			/// moment.
			/// </summary>
			public static void DispatchOnTutorialStepComplete( string nameOfTutorial, int stepNumber )
			{
				OnTutorialStepComplete( nameOfTutorial, stepNumber );
			}
		}

		public static class Purchases
		{
			public static Action<string, string> OnFailed = delegate { };
			public static Action<string, string, string> OnPurchased = delegate { };
			public static Action<string, string, string> OnRestored = delegate { };

			/// <summary>
			/// Both arguments are strings, so swapping skuId and error still compiles; only the
			/// parameter order keeps them apart.
			/// </summary>
			public static void DispatchOnFailed( string skuId, string error )
			{
				OnFailed( skuId, error );
			}

			public static void DispatchOnPurchased( string skuId, string transactionId, string token )
			{
				OnPurchased( skuId, transactionId, token );
			}

			/// <summary>
			/// The third string is the original purchase date as text, in the position where
			/// OnPurchased has a token.
			/// </summary>
			public static void DispatchOnRestored( string skuId, string transactionId, string originalPurchaseDate )
			{
				OnRestored( skuId, transactionId, originalPurchaseDate );
			}
		}

		public static class Social
		{
			public static class Facebook
			{
				public static Action OnLoginByUser = delegate { };
				public static Action OnFriendInvite = delegate { };
				public static Action<string> OnImpression = delegate { };
			}

			public static class GiftBoxes
			{
				public static Action OnSent = delegate { };
			}

			public static class Seasoning
			{
				/// <summary>
				/// The type name is fully qualified because, inside this nested class, Seasoning
				/// would refer to the class itself.
				/// </summary>
				public static Action<PlayerData.Seasoning.Seasoning> OnSent = delegate { };
				public static Action<PlayerData.Seasoning.Seasoning> OnReceived = delegate { };
			}
		}
	}
}
