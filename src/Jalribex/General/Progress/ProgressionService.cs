using System;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using Pelsara.Jalribex.Sheets;

namespace Pelsara.Jalribex.General.Progress
{
	public class ProgressionService : MonoBehaviour
	{
		// What the designers use to set the goals
		[SerializeField]
		private PlayerProgressionSheet playerProgressionSheet;

		[SerializeField]
		private DishMasterySheet dishMasterySheet;


		// The maximum mastery level there is - this is to simplify the UI
		public const int DISH_MASTERY_LEVEL_COUNT = 5;

		// Player level functions

		// Calculate player level from number of followers
		public int GetPlayerLevel(int followerCount)
		{
			int playerLevel = 0;
			for (int i = 0; i < playerProgressionSheet.Count; ++i)
			{
				PlayerProgressionRecord record = playerProgressionSheet[i];
				if (record.TotalFollowersRequiredCount <= followerCount)
				{
					playerLevel = record.Level;
				}
				else
				{
					break;
				}
			}
			return playerLevel;
		}

		private PlayerProgressionRecord GetRecordForLevel(int level)
		{
			for (int i=0; i<playerProgressionSheet.Count; ++i)
			{
				PlayerProgressionRecord record = playerProgressionSheet[i];
				if( record.Level == level )
				{
					return record;
				}
			}
			return null;
		}

		// The first level there is in the game
		public PlayerProgressionRecord FirstLevelRecord { get { return playerProgressionSheet[0]; } }

		// Record for the player's current level
		public PlayerProgressionRecord CurrentLevelRecord 
		{
			get 
			{
                if (LocalPlayer.Instance == null)
                    return null;

				int currentLevel = LocalPlayer.Instance.Level.Value;
				return GetRecordForLevel( currentLevel );
			}
		}

		// Maximum reward in coins from Blog Quests, given by level
		public int BlogMaxRewardRecordForLevel(int level)
		{
			for (int i=0; i<playerProgressionSheet.Count; ++i)
			{
				PlayerProgressionRecord record = playerProgressionSheet[i];
				if( record.Level == level )
				{
					return record.BlogMaximumReward;
				}
			}
			
			return 0;
		}


		// The maximum level there is in the game
		public PlayerProgressionRecord MaximumLevelRecord { get { return playerProgressionSheet[playerProgressionSheet.Count-1]; } }

		// Number of followers required for the current level
		public int GetFollowerCountRequiredForLevel(int currentLevel)
		{
			for (int i=0; i<playerProgressionSheet.Count; ++i)
			{
				PlayerProgressionRecord record = playerProgressionSheet[i];
				if( record.Level == currentLevel )
				{
					return record.TotalFollowersRequiredCount;
				}
			}

			return 0;
		}

		// Gets the player level for the required cuisine count
		public int GetCuisineCountUnlockLevel(int cuisineCount)
		{
			for (int i=0; i<playerProgressionSheet.Count; ++i)
			{
				PlayerProgressionRecord record = playerProgressionSheet[i];
				if( record.CuisineUnlockCount >= cuisineCount )
				{
					return record.Level;
				}
			}
			return int.MaxValue;
		}
		
		// Returns the dish mastery level given the number of times cooked
		public int GetRecipeMasteryLevel(int cookedCount)
		{
			int masteryLevel = 0;
			for (int i=0; i<dishMasterySheet.Count; ++i)
			{
				if( dishMasterySheet[i].RequiredCookedCount <= cookedCount )
				{
					masteryLevel = Math.Max( masteryLevel, dishMasterySheet[i].MasteryLevel );
				}
			}
			return masteryLevel;
		}
		
		/// <summary>
		/// Fraction from 0 to 1 between the current and next tier. Tiers at 5 and 10 with 7 cooked
		/// give (7-5)/(10-5) = 0.4. At the top tier it returns 0.
		/// </summary>
		public float GetRecipeMasteryProgressForNextLevel(int currentCookedCount)
		{
			int currentMasteryLevel= -1;
			int currentMasteryRequiredCookedCount = 0;
			int nextMasteryRequiredCookedCount = int.MaxValue;
			
			for (int i=0; i<dishMasterySheet.Count; ++i)
			{
				if( dishMasterySheet[i].RequiredCookedCount <= currentCookedCount && currentMasteryLevel < dishMasterySheet[i].MasteryLevel )
				{
					currentMasteryLevel = dishMasterySheet[i].MasteryLevel;
					currentMasteryRequiredCookedCount =  dishMasterySheet[i].RequiredCookedCount;
				}
				
				if( dishMasterySheet[i].RequiredCookedCount > currentCookedCount )
				{
					nextMasteryRequiredCookedCount = Math.Min( nextMasteryRequiredCookedCount, dishMasterySheet[i].RequiredCookedCount );
				}
			}
			
			if( nextMasteryRequiredCookedCount == int.MaxValue )
			{
				return 0;
			}
			return ((float)currentCookedCount - currentMasteryRequiredCookedCount) / (nextMasteryRequiredCookedCount - currentMasteryRequiredCookedCount);
		}
		
		public float GetMasteryBonusScore(int masteryLevel)
		{
			for (int i=0; i<dishMasterySheet.Count; ++i)
			{
				if( dishMasterySheet[i].MasteryLevel == masteryLevel )
				{
					return dishMasterySheet[i].BonusScore;
				}
			}
			return 0;
		}
		
		public float GetMaximumMasteryBonusScore()
		{
			float maxMasteryRequirement = 0;
			for (int i=0; i<dishMasterySheet.Count; ++i)
			{
				maxMasteryRequirement = Math.Max( dishMasterySheet[i].BonusScore, maxMasteryRequirement );
			}
			return maxMasteryRequirement;
		}

	}
}
