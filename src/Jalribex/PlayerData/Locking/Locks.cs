/*
 * Holds the player's unlock progress: follower count, per-cuisine, per-kitchen-visual and
 * per-recipe lock states, recipe tip counts, and the counters for slots, seats and guests.
 * AddFollowers is the main path. It raises the follower total, works out the player level through
 * ProgressionService, and then runs the kitchen visual, cuisine and slot/seat checks in turn. Each
 * check mutates state, dispatches events and adds UnlockItem entries to one list for the caller to
 * present. Recipes unlock separately, through tips from GetRandomRecipeTips passed to
 * AddRecipeTip. The level counter is not stored here and must be supplied with SetLevel before any
 * level-based call.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Gameplay.Cuisines;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.Sheets;
using Pelsara.Jalribex.UI.Tablet.DinnerPartyResult;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Pelsara.Jalribex.PlayerData.Locking
{
    [TweakableClass("General")]
    public class Locks
    {
        /// <summary>
        /// Cached delegate that wraps each picked Recipe in a RecipeTip, so the two LINQ calls in
        /// GetRandomRecipeTips don't build a new lambda on each call.
        /// </summary>
        private static Func<Recipe, RecipeTip> recipeSelector = recipe => new RecipeTip(recipe);

        [SerializeField]
        private ObscuredObservableInt followerCount = new ObscuredObservableInt();
        /// <summary>
        /// Excluded from serialization and shared by reference through SetLevel, so changes made
        /// here through Add are seen by whoever owns the same object.
        /// </summary>
        [NonSerialized]
        private ObscuredObservableInt level;
        /// <summary>
        /// A cuisine with no entry is treated as locked unless its InitialLockState is Unlocked;
        /// see IsLocked.
        /// </summary>
        [SerializeField]
        private Dictionary<Cuisine, LockState> cuisineLockStates = new Dictionary<Cuisine, LockState>();
        [SerializeField]
        private Dictionary<KitchenVisual, LockState> kitchenVisualLockStates = new Dictionary<KitchenVisual, LockState>();
        /// <summary>
        /// Entries are created only on demand, by AddRecipeTip or UnlockAll.
        /// </summary>
        [SerializeField]
        private Dictionary<Recipe, RecipeLockData> recipeLockData = new Dictionary<Recipe, RecipeLockData>();
        /// <summary>
        /// These initial values of 1 are replaced in the constructor by the first level record.
        /// </summary>
        [SerializeField]
        private ObscuredObservableInt recipeSlotCount = new ObscuredObservableInt(1);
        [SerializeField]
        private ObscuredObservableInt inventoryDishSlotUnlockedCount = new ObscuredObservableInt(1);
        [SerializeField]
        private ObscuredObservableInt dinnerPartyDishSlotUnlockedCount = new ObscuredObservableInt(1);
        [SerializeField]
        private ObscuredObservableInt tableSeatsUnlockedCount = new ObscuredObservableInt(1);
        [SerializeField]
        private ObscuredObservableInt availableGuestCount = new ObscuredObservableInt(1);
        [SerializeField]
        private ObscuredObservableInt guestsInPoolCount = new ObscuredObservableInt(1);

        /// <summary>
        /// Static service lookups shared by all instances and by the static helpers at the end of
        /// the class.
        /// </summary>
        private static ServiceReference<ProgressionService> progressionService;
        private static ServiceReference<SpilService> spilService;

        public Locks()
        {
            // Every counter starts from the first progression level, so a new player begins with
            // that level's slots, seats and guests.
            PlayerProgressionRecord firstLevel = progressionService.Reference.FirstLevelRecord;

            this.recipeSlotCount.Set(firstLevel.RecipeSlotCount);
            this.inventoryDishSlotUnlockedCount.Set(firstLevel.InventoryDishCount);
            this.dinnerPartyDishSlotUnlockedCount.Set(firstLevel.DinnerPartyDishCount);
            this.tableSeatsUnlockedCount.Set(firstLevel.TableSeatCount);
            this.availableGuestCount.Set(firstLevel.VisibleGuestCount);
            this.guestsInPoolCount.Set(firstLevel.GuestsInPoolCount);
        }

        public IObservableReadOnlyInt FollowerCount {
            get {
                return followerCount.AsReadOnly();
            }
        }

        public IObservableReadOnlyInt GuestsInPoolCount {
            get {
                return guestsInPoolCount.AsReadOnly();
            }
        }

        public IObservableReadOnlyInt AvailableGuestCount {
            get {
                return availableGuestCount.AsReadOnly();
            }
        }

        public IObservableReadOnlyInt TableSeatsUnlockedCount {
            get {
                return tableSeatsUnlockedCount.AsReadOnly();
            }
        }

        /// <summary>
        /// Side effect: on each read, any starting seats that the first level grants but the player
        /// doesn't own yet are obtained as items. Example: owned 1, first level grants 3, so items
        /// 1 and 2 are obtained and 3 is returned. The result comes from the count read before the
        /// loop, raised to the first-level minimum.
        /// </summary>
        public int TableSeatsOwnedCount {
            get {
                PlayerProgressionRecord firstLevel = progressionService.Reference.FirstLevelRecord;
                int tableSeatsOwnedCount = TableSeatItem.OwnedCount;

                for (int i = tableSeatsOwnedCount; i < firstLevel.TableSeatCount; i++) {
                    TableSeatItem item = Item<int, TableSeatItem>.GetItem(i);
                    item.Obtain("Retrieve initial seats", TrackLocation.DinnerPartyScreen, null);
                }

                return Mathf.Max(tableSeatsOwnedCount, firstLevel.TableSeatCount);
            }
        }

        /// <summary>
        /// Seat count of the highest progression level, used as the upper bound for seats.
        /// </summary>
        public int MaxTableSeatsCount {
            get {
                PlayerProgressionRecord maxTypeLevel = progressionService.Reference.MaximumLevelRecord;
                return maxTypeLevel.TableSeatCount;
            }
        }

        /// <summary>
        /// Unlocked minus owned. Reading TableSeatsOwnedCount here can obtain the starting seats as
        /// a side effect. Example: 5 unlocked and 3 owned gives 2 purchasable.
        /// </summary>
        public int TableSeatsPurchasableCount {
            get {
                return TableSeatsUnlockedCount.Value - TableSeatsOwnedCount;
            }
        }

        /// <summary>
        /// Returns the first shop package that contains the next seat to buy, or null when no seat
        /// is left to buy or no package contains it.
        /// </summary>
        public Backend.Daltavik.Package GetNextTableSeatPackage() {
            TableSeatItem seatItem = TableSeatItem.NextTableSeatItemToBuy;
            if (seatItem == null) {
                return null;
            }

            IList<Backend.Daltavik.Package> packages = spilService.Reference.Shop.GetPackagesContainingItem(seatItem);
            return packages.Count > 0 ? packages[0] : null;
        }

        public Backend.Daltavik.Package GetNextInventoryDishSlotPackage() {
            InventoryDishSlotItem inventorySlotItem = InventoryDishSlotItem.NextInventoryDishSlotItemToBuy;
            if (inventorySlotItem == null) {
                return null;
            }

            IList<Backend.Daltavik.Package> packages = spilService.Reference.Shop.GetPackagesContainingItem(inventorySlotItem);
            return packages.Count > 0 ? packages[0] : null;
        }

        /// <summary>
        /// Unlike seats and inventory slots, this takes the item's own single-item package rather
        /// than searching the shop.
        /// </summary>
        public Backend.Daltavik.Package GetNextDinnerPartyDishSlotPackage() {
            DinnerPartyDishSlotItem dinnerPartyDishSlotItem = DinnerPartyDishSlotItem.NextDinnerPartyDishSlotItemToBuy;
            return dinnerPartyDishSlotItem != null ? dinnerPartyDishSlotItem.SingleItemPackage : null;
        }

        public IObservableReadOnlyInt InventoryDishSlotUnlockedCount {
            get {
                return inventoryDishSlotUnlockedCount.AsReadOnly();
            }
        }

        /// <summary>
        /// Works like TableSeatsOwnedCount: reading it obtains any starting inventory slots the
        /// first level grants but the player lacks, and returns the larger of owned and first-level
        /// counts.
        /// </summary>
        public int InventoryDishSlotOwnedCount {
            get {
                PlayerProgressionRecord firstLevel = progressionService.Reference.FirstLevelRecord;
                int inventoryDishSlotOwnedCount = InventoryDishSlotItem.OwnedCount;

                for (int i = inventoryDishSlotOwnedCount; i < firstLevel.InventoryDishCount; i++) {
                    InventoryDishSlotItem item = Item<int, InventoryDishSlotItem>.GetItem(i);
                    item.Obtain("Retrieve initial inventory dishes", TrackLocation.DishInventoryScreen, null);
                }

                return Mathf.Max(inventoryDishSlotOwnedCount, firstLevel.InventoryDishCount);
            }
        }

        public int InventoryDishSlotPurchasableCount {
            get {
                return InventoryDishSlotUnlockedCount.Value - InventoryDishSlotOwnedCount;
            }
        }

        public IObservableReadOnlyInt DinnerPartyDishSlotUnlockedCount {
            get {
                return dinnerPartyDishSlotUnlockedCount.AsReadOnly();
            }
        }

        /// <summary>
        /// Works like TableSeatsOwnedCount for dinner party dish slots, including the side effect
        /// of obtaining the first level's slots.
        /// </summary>
        public int DinnerPartyDishSlotOwnedCount {
            get {
                PlayerProgressionRecord firstLevel = progressionService.Reference.FirstLevelRecord;
                int dinnerPartyDishSlotOwnedCount = DinnerPartyDishSlotItem.OwnedCount;

                for (int i = dinnerPartyDishSlotOwnedCount; i < firstLevel.DinnerPartyDishCount; i++) {
                    DinnerPartyDishSlotItem item = Item<int, DinnerPartyDishSlotItem>.GetItem(i);
                    item.Obtain("Retrieve initial dinner party dishes", TrackLocation.DinnerPartyScreen, null);
                }

                return Mathf.Max(dinnerPartyDishSlotOwnedCount, firstLevel.DinnerPartyDishCount);
            }
        }

        public int DinnerPartyDishSlotPurchasableCount {
            get {
                return DinnerPartyDishSlotUnlockedCount.Value - DinnerPartyDishSlotOwnedCount;
            }
        }

        public IObservableReadOnlyInt RecipeSlotCount {
            get {
                return recipeSlotCount.AsReadOnly();
            }
        }

        /// <summary>
        /// Must be called before AddFollowers, the kitchen visual and cuisine checks,
        /// UnlockKitchenVisuals, LockKitchenVisuals and TestLevelUp, because they all read
        /// level.Value.
        /// </summary>
        public void SetLevel(ObscuredObservableInt level) {
            this.level = level;
        }

        /// <summary>
        /// An InitialLockState of Unlocked wins at once. Otherwise the visual counts as locked
        /// unless a stored state says Unlocked, so an absent entry means locked.
        /// </summary>
        public bool IsLocked(KitchenVisual kitchenVisual) {
            if (kitchenVisual.InitialLockState == LockState.Unlocked) {
                return false;
            }
            else {
                LockState state;
                return !kitchenVisualLockStates.TryGetValue(kitchenVisual, out state) || state != LockState.Unlocked;
            }
        }

        public bool IsLocked(Cuisine cuisine) {
            if (cuisine.InitialLockState == LockState.Unlocked) {
                return false;
            }
            else {
                LockState state;
                return !cuisineLockStates.TryGetValue(cuisine, out state) || state != LockState.Unlocked;
            }
        }

        /// <summary>
        /// The cuisine is checked first, so a recipe whose cuisine is null or locked counts as
        /// locked even if its InitialLockState is Unlocked.
        /// </summary>
        public bool IsLocked(Recipe recipe) {
            if (recipe.Cuisine == null || recipe.Cuisine.IsLocked) {
                return true;
            }
            else if (recipe.InitialLockState == LockState.Unlocked) {
                return false;
            }
            else {
                RecipeLockData state;
                return !recipeLockData.TryGetValue(recipe, out state) || state.lockState != LockState.Unlocked;
            }
        }

        /// <summary>
        /// Adds one tip to the recipe, creating its lock data on first use. When the tip count
        /// reaches or passes the cuisine's TipsPerRecipeNeededCount, the recipe is marked unlocked,
        /// the unlock event is dispatched and the recipe is flagged unseen. If that finishes the
        /// cuisine, the cuisine-complete event also fires. Example: with 3 needed, the third tip
        /// returns a RecipeUnlockItem and the first two return null. Recipe.Cuisine must not be
        /// null here.
        /// </summary>
        public RecipeUnlockItem AddRecipeTip(RecipeTip recipeTip) {
            RecipeLockData recipeData;
            if (!recipeLockData.TryGetValue(recipeTip.Recipe, out recipeData)) {
                recipeData = new RecipeLockData();
                recipeLockData.Add(recipeTip.Recipe, recipeData);
            }

            recipeData.tipCount++;

            if (recipeData.tipCount >= recipeTip.Recipe.Cuisine.TipsPerRecipeNeededCount) {
                recipeData.lockState = LockState.Unlocked;
                Events.Recipes.OnUnlocked.Dispatch(recipeTip.Recipe);
                recipeTip.Recipe.SetUserHasSeenAsUnlocked(false);

                if (recipeTip.Recipe.Cuisine.AreAllRecipesUnlocked) {
                    Events.Cuisines.OnComplete.Dispatch(recipeTip.Recipe.Cuisine);
                }

                return new RecipeUnlockItem(recipeTip.Recipe);
            }

            return null;
        }

        /// <summary>
        /// The counter rises by amount, but one item is returned whatever the amount.
        /// </summary>
        public InventoryDishSlotUnlockItem AddInventorySlot(int amount) {
            inventoryDishSlotUnlockedCount.Add(amount);

            return new InventoryDishSlotUnlockItem();
        }

        /// <summary>
        /// Same as AddInventorySlot: one item is returned however many seats are added.
        /// </summary>
        public TableSeatUnlockItem AddTableSeat(int amount) {
            tableSeatsUnlockedCount.Add(amount);

            return new TableSeatUnlockItem();
        }

        /// <summary>
        /// A recipe with no lock data has received no tips, so 0 is returned.
        /// </summary>
        public int GetTipCount(Recipe recipe) {
            RecipeLockData recipeData;
            if (recipeLockData.TryGetValue(recipe, out recipeData)) {
                return recipeData.tipCount;
            }
            else {
                return 0;
            }
        }

        /// <summary>
        /// Builds a pool in which each locked, non-rewarded recipe of an unlocked cuisine appears
        /// once per tip it still needs. Recipes that need more tips are therefore more likely to be
        /// picked, and one recipe can appear more than once. Example: A needs 2 and B needs 1, so
        /// the pool is [A, A, B]; with count 2, the first two after shuffling are returned. If the
        /// pool is no larger than count, all of it is returned. A negative count makes RemoveRange
        /// throw.
        /// </summary>
        public List<RecipeTip> GetRandomRecipeTips(int count) {
            List<Recipe> recipeTips = new List<Recipe>();
            for (int i = 0; i < Recipe.Values.Count; i++) {
                Recipe recipe = Recipe.Values[i];
                if (recipe.IsLocked && !recipe.IsRewarded && recipe.Cuisine != null && !recipe.Cuisine.IsLocked) {
                    for (int j = 0; j < recipe.TipStillNeededCount; j++) {
                        recipeTips.Add(recipe);
                    }
                }
            }

            recipeTips.Shuffle();
            if (recipeTips.Count <= count) {
                return recipeTips.Select(recipeSelector).ToList();
            }

            recipeTips.RemoveRange(count, recipeTips.Count - count);
            return recipeTips.Select(recipeSelector).ToList();
        }

        /// <summary>
        /// The old level is captured before followers are added, so the gain can be measured.
        /// Example: the level goes from 2 to 4. level then rises by 2, OnLevelUp fires with 4 and
        /// then 5 (i + 1 for i = 3, 4), and two PlayerLevelUnlockItems are added, each carrying 4.
        /// The unlock checks run only after level is raised, because they compare against
        /// level.Value. If no level is gained, the list comes back empty.
        /// </summary>
        public List<UnlockItem> AddFollowers(int followerCount) {
            List<UnlockItem> result = new List<UnlockItem>();
            int oldLevel = level.Value;
            this.followerCount.Add(followerCount);

            int playerLevel = progressionService.Reference.GetPlayerLevel(this.followerCount.Value);
            if (playerLevel > oldLevel) {
                level.Add(playerLevel - oldLevel);
                for (int i = oldLevel + 1; i <= playerLevel; i++) {
                    Events.Player.OnLevelUp.Dispatch((i + 1));
                    result.Add(new PlayerLevelUnlockItem(playerLevel));
                }

                CheckForKitchenVisualUnlocks(result);
                CheckForCuisineUnlocks(result);
                CheckForSecondaryPlayerLevelUnlocks(result);
            }

            return result;
        }

        /// <summary>
        /// Raises each slot and seat counter one step at a time up to the current level record,
        /// adding one unlock entry per step. Example: 1 recipe slot against a record of 3 gives two
        /// RecipeSlotUnlockItems. Counters already at or above the record are left alone. The guest
        /// counts are set directly, can go down, and produce no entries.
        /// </summary>
        private void CheckForSecondaryPlayerLevelUnlocks(ICollection<UnlockItem> result) {
            PlayerProgressionRecord currentLevel = progressionService.Reference.CurrentLevelRecord;

            while (this.recipeSlotCount.Value < currentLevel.RecipeSlotCount) {
                result.Add(new RecipeSlotUnlockItem());
                this.recipeSlotCount.Add(1);
            }

            while (this.inventoryDishSlotUnlockedCount.Value < currentLevel.InventoryDishCount) {
                // AddInventorySlot raises the counter itself, which is why this loop has no
                // separate Add.
                result.Add(AddInventorySlot(1));
            }

            while (this.dinnerPartyDishSlotUnlockedCount.Value < currentLevel.DinnerPartyDishCount) {
                result.Add(new DinnerPartyDishSlotUnlockItem());
                this.dinnerPartyDishSlotUnlockedCount.Add(1);
            }

            while (this.tableSeatsUnlockedCount.Value < currentLevel.TableSeatCount) {
                result.Add(AddTableSeat(1));
            }

            this.availableGuestCount.Set(currentLevel.VisibleGuestCount);
            this.guestsInPoolCount.Set(currentLevel.GuestsInPoolCount);
        }

        /// <summary>
        /// Rewarded visuals are skipped, so only visuals earned by level are unlocked here. Visuals
        /// whose unlock level is still above the current level are skipped too.
        /// </summary>
        private void CheckForKitchenVisualUnlocks(List<UnlockItem> result) {
            for (int i = 0; i < KitchenVisual.Values.Count; i++) {
                KitchenVisual kitchenVisual = KitchenVisual.Values[i];
                if (kitchenVisual.UnlockAtPlayerLevel > level.Value || kitchenVisual.IsRewarded) {
                    continue;
                }

                if (kitchenVisual.IsLocked) {
                    UnlockKitchenVisual(kitchenVisual, result);
                }
            }
        }

        private void UnlockKitchenVisual(KitchenVisual kitchenVisual, List<UnlockItem> result) {
            UnlockKitchenVisual(kitchenVisual);

            result.Add(new KitchenVisualUnlockItem(kitchenVisual));
        }

        /// <summary>
        /// Records the unlocked state, flags the visual as not yet seen and dispatches the unlock
        /// event. It adds no UnlockItem; the private overload does that.
        /// </summary>
        public void UnlockKitchenVisual(KitchenVisual kitchenVisual) {
            kitchenVisualLockStates[kitchenVisual] = LockState.Unlocked;
            kitchenVisual.SetUserHasSeenAsUnlocked(false);
            Events.KitchenVisuals.OnUnlocked.Dispatch(kitchenVisual);
        }

        /// <summary>
        /// Acts only on visuals that are still locked and whose unlock level is above the current
        /// level, calling Unlock on each one's KitchenVisualItem.
        /// </summary>
        public void UnlockKitchenVisuals() {
            for (int i = 0; i < KitchenVisual.Values.Count; i++) {
                KitchenVisual kitchenVisual = KitchenVisual.Values[i];
                if (kitchenVisual.IsLocked && kitchenVisual.UnlockAtPlayerLevel > level.Value) {
                    kitchenVisual.Get<KitchenVisualItem>().Unlock();
                }
            }
        }

        /// <summary>
        /// Calls Lock on the KitchenVisualItem of every rewarded visual, whatever its level or
        /// current state.
        /// </summary>
        public void LockRewardedKitchenVisuals() {
            for (int i = 0; i < KitchenVisual.Values.Count; i++) {
                KitchenVisual kitchenVisual = KitchenVisual.Values[i];
                if (kitchenVisual.IsRewarded) {
                    kitchenVisual.Get<KitchenVisualItem>().Lock();
                }
            }
        }

        /// <summary>
        /// Uses the same filter as UnlockKitchenVisuals but calls Lock instead.
        /// </summary>
        public void LockKitchenVisuals() {
            for (int i = 0; i < KitchenVisual.Values.Count; i++) {
                KitchenVisual kitchenVisual = KitchenVisual.Values[i];
                if (kitchenVisual.IsLocked && kitchenVisual.UnlockAtPlayerLevel > level.Value) {
                    kitchenVisual.Get<KitchenVisualItem>().Lock();
                }
            }
        }

        /// <summary>
        /// Unlike the kitchen visual check, there is no rewarded check: every locked cuisine at or
        /// below the current level is unlocked.
        /// </summary>
        private void CheckForCuisineUnlocks(List<UnlockItem> result) {
            for (int i = 0; i < Cuisine.Values.Count; i++) {
                Cuisine cuisine = Cuisine.Values[i];
                if (cuisine.UnlockAtPlayerLevel > level.Value) {
                    continue;
                }

                if (cuisine.IsLocked) {
                    UnlockCuisine(cuisine, result);
                }
            }
        }

        private void UnlockCuisine(Cuisine cuisine, List<UnlockItem> result) {
            cuisineLockStates[cuisine] = LockState.Unlocked;
            cuisine.SetUserHasSeenAsUnlocked(false);
            Events.Cuisines.OnUnlocked.Dispatch(cuisine);

            result.Add(new CuisineUnlockItem(cuisine));

            // Recipes of this cuisine that start out unlocked are reported as unlocked along with it.
            for (int i = 0; i < Recipe.Values.Count; i++) {
                Recipe recipe = Recipe.Values[i];
                if (recipe.Cuisine == cuisine && recipe.InitialLockState == LockState.Unlocked) {
                    result.Add(new RecipeUnlockItem(recipe));
                    recipe.SetUserHasSeenAsUnlocked(false);
                }
            }
        }

        /// <summary>
        /// Only the follower count is cleared; level and all unlocked state stay as they are.
        /// </summary>
        public void ResetFollowers() {
            this.followerCount.Set(0);
        }

        /// <summary>
        /// Tweak panel action. It marks every cuisine and recipe unlocked, creating missing recipe
        /// data with a tip count of 0, and sets fixed slot and seat counts. It dispatches no events
        /// and leaves kitchen visuals and guest counts unchanged.
        /// </summary>
        [TweakAction]
        private void UnlockAll() {
            for (int i = 0; i < Cuisine.Values.Count; i++) {
                Cuisine cuisine = Cuisine.Values[i];
                cuisineLockStates[cuisine] = LockState.Unlocked;
            }

            for (int i = 0; i < Recipe.Values.Count; i++) {
                Recipe recipe = Recipe.Values[i];
                if (!recipeLockData.ContainsKey(recipe)) {
                    recipeLockData[recipe] = new RecipeLockData();
                }

                recipeLockData[recipe].lockState = LockState.Unlocked;
            }

            this.recipeSlotCount.Set(3);
            this.tableSeatsUnlockedCount.Set(8);
            this.inventoryDishSlotUnlockedCount.Set(15);
            this.dinnerPartyDishSlotUnlockedCount.Set(3);
        }

        [TweakAction(Caption = "Buy table seat")]
        private void TestBuyTableSeat() {
            // Buys the next seat package through the tweak panel and logs the error text for any
            // result other than Success.
            GetNextTableSeatPackage().Buy(TrackLocation.TweakPanel, delegate(Backend.IAP.PaymentResult result, string error) {
                if (result != Backend.IAP.PaymentResult.Success) {
                    Debug.LogError(error);
                }
            }, null, null);
        }

        [TweakAction(Caption = "Add 100 followers")]
        private void TestAddFollowers1() {
            foreach (UnlockItem item in AddFollowers(100)) {
                Debug.Log("Unlocked: " + item);
            }
        }

        [TweakAction(Caption = "Add 1000 followers")]
        private void TestAddFollowers2() {
            foreach (UnlockItem item in AddFollowers(1000)) {
                Debug.Log("Unlocked: " + item);
            }
        }

        [TweakAction(Caption = "Add 10000 followers")]
        private void TestAddFollowers3() {
            foreach (UnlockItem item in AddFollowers(10000)) {
                Debug.Log("Unlocked: " + item);
            }
        }

        /// <summary>
        /// This calls AddFollowers on LocalPlayer.Instance, not on this object, and shows the
        /// level-up popup only when the returned list holds a LevelUp entry.
        /// </summary>
        [TweakAction(Caption = "500FollowersUpWithPopup")]
        public void Obtain() {
            List<UnlockItem> unlockedItems = LocalPlayer.Instance.AddFollowers(500);

            if (unlockedItems.Count > 0) {
                if (unlockedItems.Exists(i => i.UnlockType == UnlockItem.Type.LevelUp)) {
                    Routine.Start(LevelUpPopup.Instance.ShowEnumerator(unlockedItems));
                }
            }
        }

        /// <summary>
        /// Repeats 100-follower batches until level.Value differs from its starting value.
        /// </summary>
        [TweakAction(Caption = "Level up")]
        private void TestLevelUp() {
            int levelBefore = level.Value;

            while (levelBefore == level.Value) {
                TestAddFollowers1();
            }
        }

        [TweakAction(Caption = "Add recipe tips")]
        private void TestAddRecipeTips() {
            // Asks for up to 5 tips and applies them one by one, logging any recipe that unlocks.
            List<RecipeTip> tips = GetRandomRecipeTips(5);
            for (int i = 0; i < tips.Count; i++) {
                Debug.Log("Adding recipe tip: " + tips[i]);

                RecipeUnlockItem item = AddRecipeTip(tips[i]);
                if (item != null) {
                    Debug.Log("Unlocked: " + item);
                }
            }
        }

        /// <summary>
        /// The cuisine's position in Cuisine.Values plus one is used as a cuisine count. Example:
        /// the third cuisine has index 2, so the level at which 3 cuisines unlock is looked up and
        /// turned into its required follower count. A cuisine that isn't in the list gives a count
        /// of 0.
        /// </summary>
        public static int GetFollowerCountFromWhichToUnlockCuisine(Cuisine cuisine) {
            int index = Cuisine.Values.IndexOf(cuisine);
            return progressionService.Reference.GetFollowerCountRequiredForLevel(progressionService.Reference.GetCuisineCountUnlockLevel(index + 1));
        }

        /// <summary>
        /// Both the first cuisine (index 0) and a cuisine missing from the list (index -1) give a
        /// negative index, so both count as having their predecessor unlocked.
        /// </summary>
        public static bool GetPreviousCuisineUnlocked(Cuisine cuisine) {
            int index = Cuisine.Values.IndexOf(cuisine) - 1;

            if (index < 0) {
                return true;
            }

            return !Cuisine.Values[index].IsLocked;
        }

        /// <summary>
        /// Uses index + 1, as GetFollowerCountFromWhichToUnlockCuisine also does.
        /// </summary>
        public static int GetCuisineUnlockLevel(Cuisine cuisine) {
            // A cuisine missing from Cuisine.Values gives IndexOf -1, so the query is made for a
            // count of 0.
            int index = Cuisine.Values.IndexOf(cuisine);

            return progressionService.Reference.GetCuisineCountUnlockLevel(index + 1);
        }

        /// <summary>
        /// Per-recipe record kept in recipeLockData. A recipe without a record reads as locked with
        /// zero tips in IsLocked and GetTipCount.
        /// </summary>
        private class RecipeLockData
        {
            [SerializeField]
            internal LockState lockState;
            [SerializeField]
            internal int tipCount;
        }
    }
}
