/*
 * Checks that rewards given to the player change its state, whether parsed from a string by
 * RewardFabric or built directly. Each test first boots the game with TestGame.Boot, then obtains
 * rewards and asserts what changed. Most tests read the player's counts beforehand and compare
 * differences, so they hold whatever amounts the booted player starts with. Every reward here is
 * obtained with the source label "Test" at the reward screen location.
 */
using System.Linq;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.TableVisuals;
using Jalribex.Tests.Start;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Dinner
{
	/// <summary>Each kind of reward, as the reward sheets and boxes write them ("amount Type [argument]"), given to the player.</summary>
	[Collection( "Engine" )]
	public class RewardTests
	{
		/// <summary>
		/// Parses the string and obtains the reward at once. A string the fabric turns into null,
		/// such as "1 Tips" once nothing is locked, would throw here, so that case is only tested
		/// through GetReward.
		/// </summary>
		static void Obtain( string reward )
		{
			RewardFabric.GetReward( reward ).Obtain( "Test", TrackLocation.RewardScreen );
		}

		[Fact]
		public void CurrencyAndFollowerRewardsAddToThePlayersCounts()
		{
			TestGame.Boot();
			var player = LocalPlayer.Instance;
			int soft = player.SoftCurrency.Value, hard = player.HardCurrency.Value, followers = player.Locks.FollowerCount.Value;

			Obtain( "120 SoftCurrency" );
			Obtain( "3 HardCurrency" );
			// Built directly rather than parsed from a string, with an amount of 20.
			new FollowersReward( 20 ).Obtain( "Test", TrackLocation.RewardScreen );

			Assert.Equal( soft + 120, player.SoftCurrency.Value );
			Assert.Equal( hard + 3, player.HardCurrency.Value );
			Assert.Equal( followers + 20, player.Locks.FollowerCount.Value );
		}

		[Fact]
		public void RecipeAndTipRewardsBringRecipesOfTheCuisinesTheyHaveCloserToUnlocked()
		{
			TestGame.Boot();
			var pesto = DinnerGame.Recipe( "PestoPasta" );   // Italian, locked: two tips unlock it
			Assert.True( pesto.IsLocked );
			Assert.Equal( 2, pesto.TipStillNeededCount );

			// Tips go to the locked recipes of the player's cuisines: the one there is.
			var tips = (TipsReward)RewardFabric.GetReward( "3 Tips" );
			// Asking for three tips gives two entries, both for pesto. Only the first is obtained,
			// wrapped in a new TipsReward, so the needed count drops from 2 to 1.
			Assert.Equal( new[] { pesto, pesto }, tips.RecipeTips.Select( t => t.Recipe ) );
			new TipsReward( tips.RecipeTips[0] ).Obtain( "Test", TrackLocation.RewardScreen );
			Assert.Equal( 1, pesto.TipStillNeededCount );

			Assert.IsType<RecipeReward>( RewardFabric.GetReward( " Recipe " + pesto.FullName ) );   // the amount may be left out
			Obtain( "1 Recipe " + pesto.FullName );
			Assert.False( pesto.IsLocked );
			// With pesto now unlocked, the same kind of string that gave two pesto tips above
			// parses to null.
			Assert.Null( RewardFabric.GetReward( "1 Tips" ) );
		}

		[Fact]
		public void BagSlotAndSeatRewardsGiveThePlayerMoreToCookWithAndServe()
		{
			TestGame.Boot();
			var player = LocalPlayer.Instance;
			var bags = player.IngredientBags[IngredientQualityType.Level2];
			int owned = bags.OwnedCount, slots = player.Locks.InventoryDishSlotOwnedCount, seats = player.Locks.TableSeatsOwnedCount;

			// Amount 2, argument 2, which picks the Level2 bags checked below.
			Obtain( "2 IngredientBag 2" );
			Obtain( "1 InventorySlot" );
			Obtain( "1 TableSeat" );

			Assert.Equal( owned + 2, bags.OwnedCount );
			Assert.Equal( slots + 1, player.Locks.InventoryDishSlotOwnedCount );
			Assert.Equal( seats + 1, player.Locks.TableSeatsOwnedCount );
		}

		[Fact]
		public void DecorationRewardsUnlockKitchenAndTableDecorations()
		{
			TestGame.Boot();
			// Both start locked after boot, so the asserts below show the rewards did the
			// unlocking.
			Assert.True( KitchenVisual.CSpiceJars.IsLocked );
			Assert.True( TableItem.Chairs.Brown.IsLocked );

			Obtain( "1 KitchenDecoration CSpiceJars" );
			// The kitchen decoration is named by its short name here, and the table item by its
			// FullName.
			Obtain( "1 TableDecoration " + TableItem.Chairs.Brown.FullName );

			Assert.False( KitchenVisual.CSpiceJars.IsLocked );
			Assert.False( TableItem.Chairs.Brown.IsLocked );
		}

		[Fact]
		public void ARewardBoxFromTheRewardsSheetIsOpenedIntoItsRewardsAndLeavesThePlayersBoxes()
		{
			TestGame.Boot();
			var player = LocalPlayer.Instance;
			// A medium dinner party box: the sheet's hard currency and bags (its soft currency and tips as the level gives them).
			var box = RewardBox.Generate( RewardBoxUsage.DinnerParty, RewardBoxSize.Medium );
			Assert.Equal( 1, box.Rewards.OfType<HardCurrencyReward>().Single().Count );
			Assert.Equal( new[] { IngredientQualityType.Level1, IngredientQualityType.Level2 }, box.Rewards.OfType<IngredientBagReward>().Select( r => r.IngredientQualityType ) );
			// Added before the counts are read, so only the opening is measured; it also gives
			// RemoveReward a box to take out.
			player.AddReward( box );
			int hard = player.HardCurrency.Value;
			var bags = new[] { player.IngredientBags[IngredientQualityType.Level1], player.IngredientBags[IngredientQualityType.Level2] };
			int[] owned = bags.Select( b => b.OwnedCount ).ToArray();

			// Opened without the box's show, as the tablet does when the opening is skipped.
			box.Obtain( false, "Test", TrackLocation.RewardScreen );
			player.RemoveReward( box );

			Assert.DoesNotContain( box, player.RewardBoxes );
			Assert.Equal( hard + 1, player.HardCurrency.Value );
			// Each of the two qualities gains exactly one bag, one per bag reward in the box.
			Assert.Equal( owned.Select( n => n + 1 ), bags.Select( b => b.OwnedCount ) );
		}
	}
}
