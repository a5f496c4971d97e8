/*
 * Turns reward description strings into Reward objects. GetReward splits an entry into an amount,
 * a type word and an optional trailing name. It looks the type word up in a fixed table and builds
 * the matching reward. Some types go to helpers that search the recipe, table item or kitchen
 * visual lists by name, take random tips from the local player's locks, or map a digit to an
 * ingredient quality. ParseRewardItems runs GetReward on each comma-separated entry, and any path
 * that cannot resolve the text gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Newtonsoft.Json;

using Recipe = Pelsara.Jalribex.Gameplay.Products.Recipes.Recipe;

namespace Pelsara.Jalribex.Rewards
{
	public class RewardFabric
	{
		/// <summary>
		/// Entries are split on this character and passed on untrimmed, so spaces around it stay in
		/// the next entry.
		/// </summary>
		private const char LIST_DELIMITER = ',';

		/// <summary>
		/// Accepted type words, matched case-sensitively against the pattern's second group; any
		/// other word makes GetReward return null.
		/// </summary>
		private static Dictionary<string, Reward.Type> stringToRewardType = new Dictionary<string, Reward.Type>
			{
				{ "SoftCurrency", Reward.Type.SoftCurrency },
				{ "HardCurrency", Reward.Type.HardCurrency },
				{ "Tips", Reward.Type.Tips },
				{ "IngredientBag", Reward.Type.IngredientBag },
				{ "InventorySlot", Reward.Type.InventorySlot },
				{ "TableSeat", Reward.Type.TableSeat },
				{ "KitchenDecoration", Reward.Type.KitchenDecoration },
				{ "TableDecoration", Reward.Type.TableDecoration },
				{ "Recipe", Reward.Type.Recipe }
			};


		/// <summary>
		/// "50 SoftCurrency" gives a soft currency reward of 50; "3 IngredientBag 2" gives a Level2
		/// bag with amount 3. Null comes back when the pattern fails, the type word is unknown, or
		/// the chosen helper finds nothing.
		/// </summary>
		public static Reward GetReward( string reward )
		{
			// Group 1 holds the leading digits, group 2 the word after the first space, and group
			// 3 whatever follows one optional whitespace. The pattern is not anchored, so it
			// matches at the first spot where a space follows the digits.
			var match = Regex.Match( reward, @"(\d*) (\w*)\s?(.*)" );

			Reward.Type rewardType;

			if ( match.Success && stringToRewardType.TryGetValue( match.Groups[2].Value, out rewardType ) )
			{
				// An empty amount string gives 0, so "Recipe" and decoration
				// rewards may omit the number; digits beyond the int range throw
				// OverflowException.
				int amount = match.Groups[1].Value.Length == 0 ? 0 : Convert.ToInt32( match.Groups[1].Value );
				string type = match.Groups[3].Value;

				switch ( rewardType )
				{
					case Reward.Type.SoftCurrency:
						return new SoftCurrencyReward( amount );
					case Reward.Type.HardCurrency:
						return new HardCurrencyReward( amount );
					case Reward.Type.Tips:
						return GetTipsReward( type, amount );
					case Reward.Type.IngredientBag:
						return GetIngredientBagReward( type, amount );
					case Reward.Type.Followers:
						return new FollowersReward( amount );
					case Reward.Type.InventorySlot:
						return new InventorySlotReward( amount );
					case Reward.Type.TableSeat:
						return new TableSeatReward( amount );
					case Reward.Type.KitchenDecoration:
						return GetKitchenDecorationReward( type );
					case Reward.Type.TableDecoration:
						return GetTableDecorationReward( type );
					case Reward.Type.Recipe:
						return GetRecipeReward( type );
				}
			}

			return null;
		}

		/// <summary>
		/// Each entry fills one slot, in order, and the slot is null where GetReward rejects it. In
		/// "50 SoftCurrency, 3 Tips" the second entry starts with a space, so it matches with "3"
		/// as its type word and yields null.
		/// </summary>
		public static Reward[] ParseRewardItems( string reward )
		{
			string[] list = reward.Split( LIST_DELIMITER );
			int count = list.Length;
			Reward[] rewards = new Reward[ count ];

			for ( int i = 0; i < count; i++ )
			{
				rewards[i] = GetReward( list[i] );
			}

			return rewards;
		}

		/// <summary>
		/// Returns a reward for the first recipe whose FullName equals the name exactly, or null
		/// when none does.
		/// </summary>
		private static RecipeReward GetRecipeReward( string type )
		{
			var recipes = Recipe.Values;

			for ( int i = 0; i < recipes.Count; i++ )
			{
				if( recipes[ i ].FullName.Equals( type ) )
				{
					return new RecipeReward( recipes[i] );
				}
			}

			return null;
		}

		private static TableDecorationReward GetTableDecorationReward( string type )
		{
			var items = TableVisuals.TableItem.Values;

			for ( int i = 0; i < items.Count; i++ )
			{
				if ( items[ i ].FullName.Equals( type ) )
				{
					return new TableDecorationReward( items[ i ] );
				}
			}

			return null;
		}

		/// <summary>
		/// Kitchen visuals are matched on Name, whereas recipes and table items are matched on
		/// FullName.
		/// </summary>
		private static KitchenDecorationReward GetKitchenDecorationReward( string type )
		{
			var visuals = KitchenVisual.Values;

			for( int i = 0; i < visuals.Count; i++ )
			{
				if( visuals[ i ].Name.Equals( type ) )
				{
					return new KitchenDecorationReward( visuals[ i ] );
				}
			}

			return null;
		}

		/// <summary>
		/// Asks the local player's locks for amount random recipe tips; an empty result gives null
		/// rather than a reward with no tips.
		/// </summary>
		private static TipsReward GetTipsReward( string type, int amount )
		{
			var tips = LocalPlayer.Instance.Locks.GetRandomRecipeTips( amount );

			if ( tips.Count > 0 )
			{
				return new TipsReward( tips.ToArray() );
			}

			return null;
		}

		/// <summary>
		/// The qualifier "1", "2" or "3" selects that ingredient level, and any other text,
		/// including none, gives Level1. The amount passes through unchanged.
		/// </summary>
		private static IngredientBagReward GetIngredientBagReward( string type, int amount )
		{
			IngredientQualityType quality;

			switch ( type )
			{
				case "1":
					quality = IngredientQualityType.Level1;
					break;
				case "2":
					quality = IngredientQualityType.Level2;
					break;
				case "3":
					quality = IngredientQualityType.Level3;
					break;
				default:
					quality = IngredientQualityType.Level1;
					break;
			}

			return new IngredientBagReward( quality, amount );
		}
	}
}
