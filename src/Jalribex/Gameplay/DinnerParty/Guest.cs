using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Avatars.Parts;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Sheets;
using Pelsara.Localizations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
	/// <summary>
	/// A dinner guest from a row of the guests sheet. The sheet gives name, unlock level, experience
	/// per level, comment counts and liked and disliked cuisines; the player data keeps the guest's
	/// level and experience; the food preference and the recent quest ids are saved with the
	/// dinner party service.
	/// </summary>
	[Serializable]
	public class Guest
	{
		/// <summary>
		/// Order of the seat GUI's happiness colours; Neutral (no opinion yet) is the default.
		/// </summary>
		public enum Happiness
		{
			Neutral,
			Happy,
			Average,
			Sad,
			Dislike
		}

		private const string COMMENT_KEY_PREFIX = "GuestComment";

		[SerializeField] private string id;
		[SerializeField] private GuestPreference foodPreference;
		[SerializeField] private List<int> lastQuest = new List<int>();

		[NonSerialized] private GuestsRecord record;
		[NonSerialized] private AvatarData avatarData;

		private static ServiceReference<DinnerPartyService> dinnerPartyService = new ServiceReference<DinnerPartyService>();

		private Guest()
		{ }

		public Guest( GuestsRecord record )
		{
			this.record = record;
			id = record.ID;
			avatarData = AvatarData.ParseRecord( record.AvatarData );
			if( avatarData == null )
			{
				avatarData = AvatarData.GenerateRandom( record.AvatarData != null ? record.AvatarData.Gender : Gender.None );
			}
		}

		public string ID { get { return id; } }
		public string Name { get { return Record.Name; } }
		public int UnlockLevel { get { return Record.UnlockLevel; } }
		public AvatarData AvatarData { get { return Record != null ? avatarData : null; } }

		/// <summary>
		/// A guest read back from a save (in a blog entry or the saved service) has only its ID: the
		/// sheet's data comes from the service's guest of that ID.
		/// </summary>
		private GuestsRecord Record
		{
			get
			{
				if( record == null && dinnerPartyService.Reference != null )
				{
					var sheetGuest = dinnerPartyService.Reference.Guests.FirstOrDefault( g => g.id == id && g.record != null );
					if( sheetGuest != null )
					{
						record = sheetGuest.record;
						avatarData = sheetGuest.avatarData;
					}
				}
				return record;
			}
		}

		/// <summary>
		/// From the unlock level on; the player's level is kept zero-based (shown one higher).
		/// </summary>
		public bool IsAvailable { get { return LocalPlayer.Instance.Level.Value + 1 >= UnlockLevel; } }

		public int Level { get { return LocalPlayer.Instance.GetGuestLevel( id ); } }
		public int Experience { get { return LocalPlayer.Instance.GetGuestExp( id ); } }

		/// <summary>
		/// One level per entry of the sheet's experience list, plus the first.
		/// </summary>
		public int MaxLevel { get { return ( Record.LevelUpExp != null ? Record.LevelUpExp.Length : 0 ) + 1; } }

		/// <summary>
		/// Experience needed to leave the current level; at the top level, that of the last step.
		/// </summary>
		public int RequiredExperience
		{
			get
			{
				if( Record.LevelUpExp == null || Record.LevelUpExp.Length == 0 )
				{
					return 1;
				}
				return Mathf.Max( 1, Record.LevelUpExp[ Mathf.Clamp( Level - 1, 0, Record.LevelUpExp.Length - 1 ) ] );
			}
		}

		/// <summary>
		/// Whether the next LevelUp call reaches a new level.
		/// </summary>
		public bool WillLevelUp { get { return Level < MaxLevel && Experience + 1 >= RequiredExperience; } }

		public int QuestAmount { get { return Record.QuestComments; } }
		public List<int> LastQuest { get { return lastQuest; } }

		/// <summary>
		/// Generated from the sheet's liked and disliked cuisines the first time it is asked for after
		/// a reset.
		/// </summary>
		public GuestPreference FoodPreference
		{
			get
			{
				if( foodPreference == null )
				{
					foodPreference = GuestPreference.GenerateCuisinePreference( ToCuisines( Record.CuisineLikes ), ToCuisines( Record.CuisineDislikes ) );
				}
				return foodPreference;
			}
		}

		/// <summary>
		/// One experience point (one party or quest); true when it reaches the next level, which
		/// then starts from zero. Nothing changes at the top level.
		/// </summary>
		public bool LevelUp()
		{
			if( Level >= MaxLevel )
			{
				return false;
			}
			int experience = Experience + 1;
			if( experience >= RequiredExperience )
			{
				LocalPlayer.Instance.SetGuestLevel( id, Level + 1 );
				LocalPlayer.Instance.SetGuestExp( id, 0 );
				return true;
			}
			LocalPlayer.Instance.SetGuestExp( id, experience );
			return false;
		}

		public void ClearPreference()
		{
			foodPreference = null;
		}

		/// <summary>
		/// Takes a saved preference; returns this guest so a load can join saved and sheet guests.
		/// </summary>
		public Guest UpdateFoodPreference( GuestPreference preference )
		{
			foodPreference = preference;
			return this;
		}

		/// <summary>
		/// Sad when a served dish is of a disliked cuisine, Happy when the preference is met or a
		/// dish is of a liked cuisine, Average otherwise.
		/// </summary>
		public Happiness GetHappinessLevel( DinnerPartySession session )
		{
			var preference = FoodPreference;
			var recipes = session.Recipes;
			if( preference.Dislikes != null && recipes.Any( r => preference.Dislikes.Contains( r.Recipe.Cuisine ) ) )
			{
				return Happiness.Sad;
			}
			if( preference.IsSatisfiedBy( recipes ) || ( preference.Likes != null && recipes.Any( r => preference.Likes.Contains( r.Recipe.Cuisine ) ) ) )
			{
				return Happiness.Happy;
			}
			return Happiness.Average;
		}

		public string GetDinnerComment( Happiness happiness )
		{
			switch( happiness )
			{
				case Happiness.Happy:
					return GetComment( "Good", Record.GoodComments );
				case Happiness.Sad:
				case Happiness.Dislike:
					return GetComment( "Bad", Record.BadComments );
				default:
					return GetComment( "Average", Record.AverageComments );
			}
		}

		public string GetGoodByeComment()
		{
			return GetComment( "GoodBye", Record.GoodByeComments );
		}

		/// <summary>
		/// May hold {0} for the player's name.
		/// </summary>
		public string GetRewardComment()
		{
			return GetComment( "Reward", Record.RewardComments );
		}

		public string GetQuestStart( int questID )
		{
			return Localization.Localize( CommentKey( "QuestStart", questID ) );
		}

		public string GetQuestComplete( int questID )
		{
			return Localization.Localize( CommentKey( "QuestComplete", questID ) );
		}

		/// <summary>
		/// Remembers a quest id so a random pick skips it; keeps fewer than QuestAmount so one id
		/// always stays free.
		/// </summary>
		public void UpdateLastQuests( int questID )
		{
			lastQuest.Remove( questID );
			lastQuest.Add( questID );
			while( lastQuest.Count > 0 && lastQuest.Count >= QuestAmount )
			{
				lastQuest.RemoveAt( 0 );
			}
		}

		/// <summary>
		/// Key "GuestComment" + kind + guest name + a two-digit index picked from 1..count.
		/// </summary>
		private string GetComment( string kind, int count )
		{
			return Localization.Localize( CommentKey( kind, UnityEngine.Random.Range( 1, Mathf.Max( 1, count ) + 1 ) ) );
		}

		private string CommentKey( string kind, int index )
		{
			return COMMENT_KEY_PREFIX + kind + Name + index.ToString( "00" );
		}

		private static List<Cuisine> ToCuisines( string[] names )
		{
			var cuisines = new List<Cuisine>();
			if( names == null )
			{
				return cuisines;
			}
			for( int i = 0; i < names.Length; i++ )
			{
				var cuisine = Cuisine.Values.FirstOrDefault( c => c.Name == names[ i ] );
				if( cuisine != null )
				{
					cuisines.Add( cuisine );
				}
			}
			return cuisines;
		}

		public override string ToString()
		{
			return id;
		}
	}
}
