/*
 * Holds a serializable list of rewards with a usage and a size, and builds such boxes in three
 * ways: from an explicit reward array, from a soft currency and followers pair, or from a
 * rewards-sheet record found in the game config for a usage and size pair. Record-based generation
 * runs four add steps in a fixed order: hard currency, soft currency, recipe tips, then ingredient
 * bags, so rewards land in the list in that order. The size picks the visual that the opening and
 * button controllers display. Obtain either hands the box to the reward tablet window or grants
 * each reward directly. The ReplaceWith methods discard the current list and refill it with fixed
 * contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Tablet.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
    [Serializable]
    public class RewardBox
    {
        /// <summary>
        /// Static service handles shared by every box; the record-based generators read the rewards
        /// sheet and the current level's progression record through them.
        /// </summary>
        private static ServiceReference<GameConfigService> gameConfigService;
        private static ServiceReference<ProgressionService> progressionService;
        
        /// <summary>
        /// The opening controller spawns one instance per entry, walking this list in order.
        /// </summary>
        [SerializeField] private List<Reward> rewards;
        [SerializeField] protected RewardBoxUsage boxUsage;
        [SerializeField] protected RewardBoxSize size;
        
        /// <summary>
        /// Starts every box with an empty, non-null list, which the generators and AddRewards
        /// append to.
        /// </summary>
        public RewardBox()
        {
            rewards = new List<Reward>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the list exists before usage and size are
        /// set.
        /// </summary>
        public RewardBox(RewardBoxUsage usage, RewardBoxSize size) : this()
        {
            boxUsage = usage;
            this.size = size;
        }

        public List<Reward> Rewards => rewards;
        public RewardBoxUsage BoxUsage => boxUsage;

        /// <summary>
        /// Maps size one-to-one onto a visual; any value outside the four listed sizes falls back
        /// to Small.
        /// </summary>
        public RewardBoxVisual Visuals
        {
            get
            {
                switch (size)
                {
                    case RewardBoxSize.Small: 
                        return RewardBoxVisual.Small;
                    case RewardBoxSize.Medium:
                        return RewardBoxVisual.Medium;
                    case RewardBoxSize.Large:
                        return RewardBoxVisual.Large;
                    case RewardBoxSize.Guest:
                        return RewardBoxVisual.Guest;
                    default: 
                        return RewardBoxVisual.Small;
                }
            }
        }

        /// <summary>
        /// Empty hook that RewardButton calls when it previews a box; subclasses may override it.
        /// </summary>
        public virtual void Show()
        {
        }

        /// <summary>
        /// Hands only this box to the tablet window, using the overload without the boolean flag
        /// that Obtain passes.
        /// </summary>
        public virtual void Open()
        {
            RewardTabletWindow.OpenRewards(new RewardBox[] { this });
        }

        /// <summary>
        /// Always asks for a Large DinnerParty box from the sheet, so it returns null whenever that
        /// record is missing.
        /// </summary>
        public static RewardBox GenerateRandom()
        {
            return Generate(RewardBoxUsage.DinnerParty, RewardBoxSize.Large);
        }

        /// <summary>
        /// Copies non-null entries in array order. It returns null for a null array, an empty
        /// array, or one whose entries are all null, so callers must handle a null box. Example:
        /// {null, r1} gives a box holding only r1.
        /// </summary>
        public static RewardBox GenerateWithRewards(RewardBoxUsage usage, RewardBoxSize size, Reward[] rewards)
        {
            if(rewards == null)
                return null;

            var result = new RewardBox();
            
            result.boxUsage = usage;
            result.size = size;
                
            for(int i = 0; i < rewards.Length; ++i)
            {
                var reward = rewards[i];

                if(reward == null)
                    continue;
                
                result.rewards.Add(reward);
            }

            if (result.rewards.Count <= 0) 
                return null;
            
            return result;
        }
        
        /// <summary>
        /// Always a Small box with exactly two rewards, soft currency then followers; neither
        /// amount is checked, so zero or negative values are still added.
        /// </summary>
        public static RewardBox Generate(RewardBoxUsage usage, int softCurrencyReward, int followersReward)
        {
            var result = new RewardBox();
            
            result.boxUsage = usage;
            result.size = RewardBoxSize.Small;

            result.rewards.Add(new SoftCurrencyReward(softCurrencyReward));
            result.rewards.Add(new FollowersReward(followersReward));
            
            return result;
        }

        /// <summary>
        /// Looks up the sheet record for this usage and size pair, logs an error and returns null
        /// when none exists, and otherwise fills the box from the record. A Quest box with more
        /// than one reward is only logged as an error and is still returned.
        /// </summary>
        public static RewardBox Generate(RewardBoxUsage usage, RewardBoxSize size)
        {
            Debug.Log($"Generating a {size} {usage} reward box");
            
            var result = new RewardBox();
            
            result.boxUsage = usage;
            result.size = size;
            
            var boxPresets = gameConfigService.Reference.RewardsSheet.GetRewardsRecord(usage, size);

            if (boxPresets == null)
            {
                Debug.LogError($"Could not find record for box size:{size} and type: {usage}");
                return null;
            }
            
            AddRewardsFromRecord(result, boxPresets);

            if (usage == RewardBoxUsage.Quest && result.Rewards.Count > 1) 
                Debug.LogErrorFormat("Quest rewards can only have 1 entry, found {0}", result.Rewards.Count);
            
            return result;
        }

        /// <summary>
        /// The call order fixes the order of rewards in the list, which is the order they are
        /// spawned in.
        /// </summary>
        static void AddRewardsFromRecord(RewardBox rewardBox, RewardsRecord record)
        {
            AddHardCurrencyReward(rewardBox, record);
            AddSoftCurrencyReward(rewardBox, record);
            AddRecipeTipsReward(rewardBox, record);
            AddIngredientBagRewards(rewardBox, record);
        }

        /// <summary>
        /// Requests record.Tips random recipe tips from the local player's locks; when the returned
        /// list is empty no TipsReward is added, yet the log still reports the requested number.
        /// </summary>
        static void AddRecipeTipsReward(RewardBox rewardBox, RewardsRecord record)
        {
            if (record.Tips <= 0) 
                return;
         
            var recipeTips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(record.Tips);
            if (recipeTips.Count > 0)
                rewardBox.rewards.Add(new TipsReward(recipeTips.ToArray()));
            
            Debug.Log($"Adding {record.Tips} tips");
        }

        static void AddSoftCurrencyReward(RewardBox rewardBox, RewardsRecord record)
        {
            // The amount scales with the player's current level: the level's soft currency reward
            // times the record's multiplier, rounded up. Example: 150 * 1.25 = 187.5 becomes 188,
            // while a multiplier of 0 gives 0 and adds nothing.
            PlayerProgressionRecord playerProgressionRecord = progressionService.Reference.CurrentLevelRecord;
            
            int softCurrencyAmount = Mathf.CeilToInt(playerProgressionRecord.SoftCurrencyReward * record.SoftCurrencyMultiplier);
            
            if (softCurrencyAmount <= 0) 
                return;
            
            rewardBox.rewards.Add(new SoftCurrencyReward(softCurrencyAmount));

            Debug.Log($"Adding {softCurrencyAmount} soft currency");
        }

        /// <summary>
        /// Uses the record's flat amount with no level scaling; zero or negative amounts add
        /// nothing.
        /// </summary>
        static void AddHardCurrencyReward(RewardBox rewardBox, RewardsRecord record)
        {
            if (record.HardCurrency <= 0) 
                return;
            
            rewardBox.rewards.Add(new HardCurrencyReward(record.HardCurrency));
            Debug.Log($"Adding {record.HardCurrency} hard currency");
        }

        /// <summary>
        /// Adds up to three bag rewards, one per quality level whose count is positive, in Level1,
        /// Level2, Level3 order, each carrying the record's count.
        /// </summary>
        static void AddIngredientBagRewards(RewardBox rewardBox, RewardsRecord record)
        {
            if (record.IngredientBagsLevel1 > 0)
            {
                rewardBox.rewards.Add(new IngredientBagReward(IngredientQualityType.Level1, record.IngredientBagsLevel1));
                
                Debug.Log($"Adding {record.IngredientBagsLevel1} ingredient bag level 1");
            }

            if (record.IngredientBagsLevel2 > 0)
            {
                rewardBox.rewards.Add(new IngredientBagReward(IngredientQualityType.Level2, record.IngredientBagsLevel2));
                
                Debug.Log($"Adding {record.IngredientBagsLevel2} ingredient bag level 2");
            }

            if (record.IngredientBagsLevel3 > 0)
            {
                rewardBox.rewards.Add(new IngredientBagReward(IngredientQualityType.Level3, record.IngredientBagsLevel3));
                
                Debug.Log($"Adding {record.IngredientBagsLevel3} ingredient bag level 3");
            }
        }

        /// <summary>
        /// Appends non-null entries. The result only says whether the box holds any reward
        /// afterwards, so it is true even if every new entry was null but earlier rewards exist.
        /// </summary>
        public bool AddRewards(Reward[] newRewards)
        {
            for(int i = 0; i < newRewards.Length; ++i)
            {
                var reward = newRewards[i];

                if(reward == null)
                    continue;
                
                rewards.Add(reward);
            }

            if (rewards.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Overload with no icon transforms, so every reward goes through its plain Obtain.
        /// </summary>
        public void Obtain(bool usingOpenBoxProcess, string reason, TrackLocation trackLocation)
        {
            Obtain(usingOpenBoxProcess, reason, trackLocation, null, null);
        }

        /// <summary>
        /// With usingOpenBoxProcess the tablet window takes over and nothing is granted here;
        /// otherwise each reward is obtained in list order. Soft and hard currency use the icon
        /// overload only when the matching icon is given, and every other case, including currency
        /// without its icon, uses the plain Obtain.
        /// </summary>
        public void Obtain(bool usingOpenBoxProcess, string reason, TrackLocation trackLocation, Transform softCurrencyIcon, Transform hardCurrencyIcon)
        {
            if (usingOpenBoxProcess)
            {
                RewardTabletWindow.OpenRewards(true, new RewardBox[] { this });
            }
            else
            {
                for(int i = 0; i < Rewards.Count; ++i)
                {
                    if(Rewards[i].RewardType == Reward.Type.SoftCurrency && softCurrencyIcon != null)
                    {
                        (Rewards[i] as SoftCurrencyReward).Obtain(reason, trackLocation, softCurrencyIcon);
                    }
                    else if(Rewards[i].RewardType == Reward.Type.HardCurrency && hardCurrencyIcon != null)
                    {
                        (Rewards[i] as HardCurrencyReward).Obtain(reason, trackLocation, hardCurrencyIcon);
                    }
                    else
                    {
                        Rewards[i].Obtain(reason, trackLocation);
                    }
                }   
            }
        }

        /// <summary>
        /// Discards the current contents and sets eight fixed rewards: 1000 soft currency, 4 hard
        /// currency, bags of each quality with counts 3, 1 and 1, and three recipes.
        /// </summary>
        public void ReplaceWithTutorialContents()
        {
            rewards.Clear();
            rewards.Add(new SoftCurrencyReward(1000));
            rewards.Add(new HardCurrencyReward(4));
            rewards.Add(new IngredientBagReward(IngredientQualityType.Level1, 3));
            rewards.Add(new IngredientBagReward(IngredientQualityType.Level2, 1));
            rewards.Add(new IngredientBagReward(IngredientQualityType.Level3, 1));
            rewards.Add(new RecipeReward(Recipe.PestoPasta));
            rewards.Add(new RecipeReward(Recipe.Porchetta));
            rewards.Add(new RecipeReward(Recipe.ApplePie));
        }

        /// <summary>
        /// Replaces the contents with 1000 soft currency followed by three fixed recipes.
        /// </summary>
        public void ReplaceWithRecipe()
        {
            rewards.Clear();
            rewards.Add(new SoftCurrencyReward(1000));
            rewards.Add(new RecipeReward(Recipe.ApplePie));
            rewards.Add(new RecipeReward(Recipe.Porchetta));
            rewards.Add(new RecipeReward(Recipe.PestoPasta));
        }

        public void ReplaceWithIngredientBag()
        {
            rewards.Clear();
            rewards.Add(new SoftCurrencyReward(1000));
            rewards.Add(new IngredientBagReward(IngredientQualityType.Level1, 3));
            rewards.Add(new IngredientBagReward(IngredientQualityType.Level2, 1));
            rewards.Add(new IngredientBagReward(IngredientQualityType.Level3, 1));
        }

        /// <summary>
        /// Adds up to five TipsRewards that request 1, 2, 3, 4 and 5 random tips in turn, skipping
        /// any request that returns an empty list. Each list is cleared only after ToArray has
        /// copied it into the reward.
        /// </summary>
        public void ReplaceWithRecipeTips()
        {
            rewards.Clear();
            
            var recipeTips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(1);
            if (recipeTips.Count > 0)
                rewards.Add(new TipsReward(recipeTips.ToArray()));
            
            recipeTips.Clear();
            recipeTips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(2);
            if (recipeTips.Count > 0)
                rewards.Add(new TipsReward(recipeTips.ToArray()));
            
            recipeTips.Clear();
            recipeTips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(3);
            if (recipeTips.Count > 0)
                rewards.Add(new TipsReward(recipeTips.ToArray()));
            
            recipeTips.Clear();
            recipeTips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(4);
            if (recipeTips.Count > 0)
                rewards.Add(new TipsReward(recipeTips.ToArray()));
            
            recipeTips.Clear();
            recipeTips = LocalPlayer.Instance.Locks.GetRandomRecipeTips(5);
            if (recipeTips.Count > 0)
                rewards.Add(new TipsReward(recipeTips.ToArray()));
            
            recipeTips.Clear();
        }

        /// <summary>
        /// Each of the single-entry replacements below leaves exactly one reward with an amount of
        /// 1 or one fixed item.
        /// </summary>
        public void ReplaceWithTableSeat()
        {
            rewards.Clear();
            rewards.Add(new TableSeatReward(1));
        }

        public void ReplaceWithInventorySlot()
        {
            rewards.Clear();
            rewards.Add(new InventorySlotReward(1));
        }

        public void ReplaceWithTableDecoration()
        {
            rewards.Clear();
            rewards.Add(new TableDecorationReward(TableVisuals.TableItem.CenterPieces.Autumn));
            rewards.Add(new TableDecorationReward(TableVisuals.TableItem.CenterPieces.Carnaval));
            rewards.Add(new TableDecorationReward(TableVisuals.TableItem.Chairs.Brown));
            rewards.Add(new TableDecorationReward(TableVisuals.TableItem.Chairs.Christmas));
        }

        /// <summary>
        /// Soft currency appears twice, before and after the kitchen decoration.
        /// </summary>
        public void ReplaceWithKitchenDecorationReward()
        {
            rewards.Clear();
            rewards.Add(new SoftCurrencyReward(1000));
            rewards.Add(new KitchenDecorationReward(Gameplay.Locations.KitchenVisuals.KitchenVisual.CBoxesPlates));
            rewards.Add(new SoftCurrencyReward(1000));
        }
    }
}
