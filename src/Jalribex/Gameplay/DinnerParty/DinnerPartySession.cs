using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Gameplay.DishInventory;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
	/// <summary>
	/// One dinner party: the dishes chosen (cooked for it, or taken from the dish inventory) and the
	/// guests invited. Started, it cooks the new dishes as recipes; each finished recipe adds its
	/// score, and when all are done the party is complete.
	/// </summary>
	[Serializable]
	public class DinnerPartySession
	{
		private static ServiceReference<RecipeService> recipeService = new ServiceReference<RecipeService>();
		private static ServiceReference<DishInventoryService> dishInventoryService = new ServiceReference<DishInventoryService>();
		private static ServiceReference<DinnerPartyService> dinnerPartyService = new ServiceReference<DinnerPartyService>();
		private static ServiceReference<GameConfigService> gameConfigService = new ServiceReference<GameConfigService>();
		private static ServiceReference<FriendsService> friendsService = new ServiceReference<FriendsService>();

		[SerializeField] private List<SelectedRecipe> recipes = new List<SelectedRecipe>();
		[SerializeField] private List<Guest> invitedGuests = new List<Guest>();
		[SerializeField] private DinnerPartyScore score = new DinnerPartyScore();
		[SerializeField] private bool isComplete;

		[NonSerialized] private List<RecipeController> recipeControllers = new List<RecipeController>();
		[NonSerialized] private List<RecipeController> completedRecipeControllers = new List<RecipeController>();

		public event Action OnCompletedEvent;

		public IList<SelectedRecipe> Recipes { get { return recipes; } }
		public List<Guest> InvitedGuests { get { return invitedGuests; } }
		public List<RecipeController> RecipeControllers { get { return recipeControllers; } }
		public DinnerPartyScore Score { get { return score; } }
		public bool IsComplete { get { return isComplete; } }

		/// <summary>
		/// Invited guests whose food preference one of the dishes meets.
		/// </summary>
		public int PreferencesFulfilledCount
		{
			get { return invitedGuests.Count( g => g.FoodPreference.IsSatisfiedBy( recipes ) ); }
		}

		/// <summary>
		/// The friends who seasoned the party's dishes, those the friends service knows.
		/// </summary>
		public IList<Player> Seasoners
		{
			get
			{
				var seasoners = new List<Player>();
				foreach( var playerId in score.SeasonerPlayerIdToScore.Keys )
				{
					var player = friendsService.Reference != null ? friendsService.Reference.GetFriendById( playerId ) : null;
					if( player != null )
					{
						seasoners.Add( player );
					}
				}
				return seasoners;
			}
		}

		/// <summary>
		/// The score times the followers per score point, with the extra followers per dish served
		/// and per guest.
		/// </summary>
		public int FollowersToGainCount
		{
			get
			{
				var settings = gameConfigService.Reference.GeneralSettings;
				return Mathf.RoundToInt( score.TotalScore * settings.FollowersPerScore
					+ recipes.Count * settings.ExtraFollowersPerTray
					+ invitedGuests.Count * settings.ExtraFollowersPerGuest );
			}
		}

		public void AddRecipe( SelectedRecipe selectedRecipe )
		{
			recipes.Add( selectedRecipe );
		}

		public void RemoveRecipe( SelectedRecipe selectedRecipe )
		{
			recipes.Remove( selectedRecipe );
		}

		public void AddGuest( Guest guest )
		{
			if( !invitedGuests.Contains( guest ) )
			{
				invitedGuests.Add( guest );
			}
		}

		public void RemoveGuest( Guest guest )
		{
			invitedGuests.Remove( guest );
		}

		/// <summary>
		/// Dishes from the inventory are served as they are (their score added, the dishes taken out
		/// of the inventory); the others start cooking. With nothing to cook the party completes at
		/// once.
		/// </summary>
		public void StartDinnerParty()
		{
			var servedDishes = new List<StoredDish>();
			for( int i = 0; i < recipes.Count; i++ )
			{
				if( recipes[ i ].RecipeStartStatus == RecipeCompletionStatus.Completed )
				{
					if( recipes[ i ].DishStored != null )
					{
						score.AddCompletedRecipeScore( recipes[ i ].DishStored );
						servedDishes.Add( recipes[ i ].DishStored );
					}
				}
				else
				{
					var recipeController = recipeService.Reference.StartNewRecipe( recipes[ i ] );
					if( recipeController != null )
					{
						recipeControllers.Add( recipeController );
					}
				}
			}
			if( servedDishes.Count > 0 )
			{
				dishInventoryService.Reference.ConsumeDishes( servedDishes );
			}
			CheckCompleted();
		}

		public void OnRecipeCompleted( RecipeController recipeController )
		{
			if( !recipeControllers.Contains( recipeController ) || completedRecipeControllers.Contains( recipeController ) )
			{
				return;
			}
			completedRecipeControllers.Add( recipeController );
			score.AddRecipeScore( recipeController.Score );
			CheckCompleted();
		}

		/// <summary>
		/// Drops a party that was not started: no dishes and no guests left.
		/// </summary>
		public void CancelDinnerParty()
		{
			if( recipeControllers.Count > 0 )
			{
				return;
			}
			recipes.Clear();
			invitedGuests.Clear();
		}

		/// <summary>
		/// Small, medium or large after the score's label.
		/// </summary>
		public RewardBox GenerateRewardBox()
		{
			switch( score.ScoreLabel )
			{
				case ScoreLabel.ToDieFor:
					return RewardBox.Generate( RewardBoxUsage.DinnerParty, RewardBoxSize.Large );
				case ScoreLabel.Scrumptious:
					return RewardBox.Generate( RewardBoxUsage.DinnerParty, RewardBoxSize.Medium );
				default:
					return RewardBox.Generate( RewardBoxUsage.DinnerParty, RewardBoxSize.Small );
			}
		}

		private void CheckCompleted()
		{
			if( isComplete || completedRecipeControllers.Count < recipeControllers.Count )
			{
				return;
			}
			isComplete = true;
			if( OnCompletedEvent != null )
			{
				OnCompletedEvent();
			}
		}

		public void SaveTo( DinnerPartySessionData data )
		{
			data.recipes = new List<SelectedRecipe>( recipes );
			data.guestIDs = invitedGuests.Select( g => g.ID ).ToList();
			data.recipeControllerIDs = recipeControllers.Select( r => r.ID ).ToList();
			data.completedRecipeControllerIDs = completedRecipeControllers.Select( r => r.ID ).ToList();
			data.score = score;
			data.isComplete = isComplete;
		}

		/// <summary>
		/// Guests are found again among the service's guests and recipes among the running ones (the
		/// recipe service is loaded first); those no longer there are left out.
		/// </summary>
		public void LoadFrom( DinnerPartySessionData data )
		{
			recipes = data.recipes != null ? new List<SelectedRecipe>( data.recipes ) : new List<SelectedRecipe>();
			invitedGuests = new List<Guest>();
			if( data.guestIDs != null )
			{
				foreach( var guestID in data.guestIDs )
				{
					var guest = dinnerPartyService.Reference.Guests.FirstOrDefault( g => g.ID == guestID );
					if( guest != null )
					{
						invitedGuests.Add( guest );
					}
				}
			}
			recipeControllers = FindRecipeControllers( data.recipeControllerIDs );
			completedRecipeControllers = FindRecipeControllers( data.completedRecipeControllerIDs );
			score = data.score ?? new DinnerPartyScore();
			isComplete = data.isComplete;
		}

		private static List<RecipeController> FindRecipeControllers( List<string> ids )
		{
			var controllers = new List<RecipeController>();
			if( ids == null )
			{
				return controllers;
			}
			foreach( var id in ids )
			{
				var recipeController = recipeService.Reference.GetRecipeControllerByID( id );
				if( recipeController != null )
				{
					controllers.Add( recipeController );
				}
			}
			return controllers;
		}
	}
}
