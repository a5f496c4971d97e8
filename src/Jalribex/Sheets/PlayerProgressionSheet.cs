/*
 * Holds one row of progression tuning per player level, read from a spreadsheet worksheet, and
 * turns two groups of its chance columns into random picks. PlayerProgressionSheet is the asset
 * that stores these rows and names the default document and worksheet. PlayerProgressionRecord
 * exposes each column read-only. Both random methods make the same weighted draw: they sum the
 * relevant chances, scale UnityEngine.Random.value by that sum, and walk a running total until it
 * reaches the draw. The chances therefore act as relative weights and need not add up to 1.
 */
using System;
using UnityEngine;
using UnityQuickSheet;

using Pelsara.Jalribex.Gameplay.DinnerParty;

namespace Pelsara.Jalribex.Sheets {
    /// <summary>
    /// One worksheet row. The private fields carry SerializeField, so Unity stores them in the
    /// asset. The class has only getters, so game code cannot change a row at run time.
    /// </summary>
    [Serializable]
    public class PlayerProgressionRecord {
        /// <summary>
        /// 
        ///Field Name            Type            GoogleDoc
        ///Level                   int             Level
        ///TotalFollowersRequiredCount     int             Total followers required count
        ///FollowersPerLevelCount      int             Followers per level count
        ///SoftCurrencyReward      int             Soft Currency Reward
        ///BlogMaximumReward        int             Blog maximum reward
        ///RecipeSlotCount         int             Recipe slot count
        ///InventoryDishCount      int             Inventory dish count
        ///DinnerPartyDishCount         int             Dinner party dish count
        ///TableSeatCount        int             Table seat count
        ///VisibleGuestCount       int             Visible guest count
        ///GuestsInPoolCount       int             Guests in pool count
        ///CuisineUnlockCount      int             Cuisine unlock count
        ///QuestsCount     int             Quests unlock count
        ///
        ///Level1BagPriceMultiplier       float           Level 1 bag price multiplier
        ///Level2BagPriceMultiplier       float           Level 2 bag price multiplier
        ///Level3BagPriceMultiplier       float           Level 3 bag price multiplier
        ///
        ///Guest request chance fields
        ///GuestRequestNoneChance          float                       Guest request none chance
        ///GuestRequestCuisineChance               float                       Guest request cuisine chance
        ///GuestRequestDishChance          float                       Guest request dish chance
        ///GuestRequestDishWithMasteryChance                   float                   Guest request dish with mastery chance
        ///GuestRequestDishMasteryLevel1Chance                 float               Guest request dish mastery level 1 chance
        ///GuestRequestDishMasteryLevel2Chance                 float               Guest request dish mastery level 2 chance
        ///GuestRequestDishMasteryLevel3Chance                 float               Guest request dish mastery level 3 chance
        ///GuestRequestDishMasteryLevel4Chance                 float               Guest request dish mastery level 4 chance
        ///GuestRequestDishMasteryLevel5Chance                 float               Guest request dish mastery level 5 chance
        /// </summary>
        /// 

        [SerializeField]
        [Column("Level")]
        private int level;

        [SerializeField]
        [Column("Total followers required count")]
        private int totalFollowersRequiredCount;

        [SerializeField]
        [Column("Followers per level count")]
        private int followersPerLevelCount;

        [SerializeField]
        [Column("Soft Currency Reward")]
        private int softCurrencyReward;

        [SerializeField]
        [Column("Blog maximum reward")]
        private int blogMaximumReward;


        [SerializeField]
        [Column("Recipe slot count")]
        private int recipeSlotCount;

        [SerializeField]
        [Column("Inventory dish count")]
        private int inventoryDishCount;

        [SerializeField]
        [Column("Dinner party dish count")]
        private int dinnerPartyDishCount;

        [SerializeField]
        [Column("Table seat count")]
        private int tableSeatCount;

        [SerializeField]
        [Column("Visible guest count")]
        private int visibleGuestCount;

        [SerializeField]
        [Column("Guests in pool count")]
        private int guestsInPoolCount;


        [SerializeField]
        [Column("Cuisine unlock count")]
        private int cuisineUnlockCount;

        [SerializeField]
        [Column("Quests unlock count")]
        private int questsCount;


        [SerializeField]
        [Column("Level 1 bag price multiplier")]
        private float level1BagPriceMultiplier;
        [SerializeField]
        [Column("Level 2 bag price multiplier")]
        private float level2BagPriceMultiplier;
        [SerializeField]
        [Column("Level 3 bag price multiplier")]
        private float level3BagPriceMultiplier;

        /// <summary>
        /// The four guest request chances are the weights GetRandomPreferenceType reads through
        /// GetGuestPreferenceChance. Only their ratio matters: weights 1, 1, 2 and 0 give the dish
        /// request about half of the draws, whatever order the enum lists them in.
        /// </summary>
        [SerializeField]
        [Column("Guest request none chance")]
        private float guestRequestNoneChance;
        [SerializeField]
        [Column("Guest request cuisine chance")]
        private float guestRequestCuisineChance;
        [SerializeField]
        [Column("Guest request dish chance")]
        private float guestRequestDishChance;
        [SerializeField]
        [Column("Guest request dish with mastery chance")]
        private float guestRequestDishWithMasteryChance;
        /// <summary>
        /// These five mastery weights are reached by a zero-based index, so the index
        /// GetRandomDishMasteryLevel returns is one less than the level number in the column name.
        /// </summary>
        [SerializeField]
        [Column("Guest request dish mastery level 1 chance")]
        private float guestRequestDishMasteryLevel1Chance;
        [SerializeField]
        [Column("Guest request dish mastery level 2 chance")]
        private float guestRequestDishMasteryLevel2Chance;
        [SerializeField]
        [Column("Guest request dish mastery level 3 chance")]
        private float guestRequestDishMasteryLevel3Chance;
        [SerializeField]
        [Column("Guest request dish mastery level 4 chance")]
        private float guestRequestDishMasteryLevel4Chance;
        [SerializeField]
        [Column("Guest request dish mastery level 5 chance")]
        private float guestRequestDishMasteryLevel5Chance;

        public int Level {
            get {
                return this.level;
            }
        }

        public int TotalFollowersRequiredCount {
            get {
                return this.totalFollowersRequiredCount;
            }
        }

        public int FollowersPerLevelCount {
            get {
                return this.followersPerLevelCount;
            }
        }

        public int SoftCurrencyReward {
            get {
                return this.softCurrencyReward;
            }
        }

        public int BlogMaximumReward {
            get {
                return this.blogMaximumReward;
            }
        }

        public int RecipeSlotCount {
            get {
                return this.recipeSlotCount;
            }
        }

        public int InventoryDishCount {
            get {
                return this.inventoryDishCount;
            }
        }

        public int DinnerPartyDishCount {
            get {
                return this.dinnerPartyDishCount;
            }
        }

        public int TableSeatCount {
            get {
                return this.tableSeatCount;
            }
        }

        public int VisibleGuestCount {
            get {
                return this.visibleGuestCount;
            }
        }

        public int GuestsInPoolCount {
            get {
                return this.guestsInPoolCount;
            }
        }

        public int CuisineUnlockCount {
            get {
                return this.cuisineUnlockCount;
            }
        }

        public int QuestsCount {
            get {
                return this.questsCount;
            }
        }

        public float Level1BagPriceMultiplier {
            get {
                return this.level1BagPriceMultiplier;
            }
        }

        public float Level2BagPriceMultiplier {
            get {
                return this.level2BagPriceMultiplier;
            }
        }

        public float Level3BagPriceMultiplier {
            get {
                return this.level3BagPriceMultiplier;
            }
        }

        public float GuestRequestNoneChance {
            get {
                return this.guestRequestNoneChance;
            }
        }

        public float GuestRequestCuisineChance {
            get {
                return this.guestRequestCuisineChance;
            }
        }

        public float GuestRequestDishChance {
            get {
                return this.guestRequestDishChance;
            }
        }

        public float GuestRequestDishWithMasteryChance {
            get {
                return this.guestRequestDishWithMasteryChance;
            }
        }

        public float GuestRequestDishMasteryLevel1Chance {
            get {
                return this.guestRequestDishMasteryLevel1Chance;
            }
        }

        public float GuestRequestDishMasteryLevel2Chance {
            get {
                return this.guestRequestDishMasteryLevel2Chance;
            }
        }

        public float GuestRequestDishMasteryLevel3Chance {
            get {
                return this.guestRequestDishMasteryLevel3Chance;
            }
        }

        public float GuestRequestDishMasteryLevel4Chance {
            get {
                return this.guestRequestDishMasteryLevel4Chance;
            }
        }

        public float GuestRequestDishMasteryLevel5Chance {
            get {
                return this.guestRequestDishMasteryLevel5Chance;
            }
        }

        /// <summary>
        /// Maps a zero-based index to the column numbered one higher: 0 gives the level 1 chance
        /// and 4 the level 5 chance. Any other value, including 5 or a negative number, throws
        /// ArgumentOutOfRangeException. Loops must stay within 0..4, as GetRandomDishMasteryLevel
        /// does.
        /// </summary>
        public float GetGuestRequestDishMasteryChance(int level) {
            switch (level) {
                case 0: 
                    return GuestRequestDishMasteryLevel1Chance;
                case 1: 
                    return GuestRequestDishMasteryLevel2Chance;
                case 2: 
                    return GuestRequestDishMasteryLevel3Chance;
                case 3: 
                    return GuestRequestDishMasteryLevel4Chance;
                case 4: 
                    return GuestRequestDishMasteryLevel5Chance;
            }

            throw new System.ArgumentOutOfRangeException("level", level, "level should be 0<=X<=4");
        }

        /// <summary>
        /// Returns a mastery index from 0 to 4, drawn with probability proportional to each level's
        /// chance.
        /// </summary>
        public int GetRandomDishMasteryLevel() {
            // The first pass sums the five weights so the draw can be scaled to them.
            float totalChance = 0.0f;
            for (int it = 0; it < 5; ++it) {
                totalChance += GetGuestRequestDishMasteryChance(it);
            }

            // Random.value lies in [0, 1], so rnd lies in [0, totalChance]. Example: chances 1, 2,
            // 3, 0 and 4 give a total of 10. A value of 0.25 gives rnd 2.5, which passes offset 1
            // and stops at offset 3, returning index 1.
            float rnd = UnityEngine.Random.value * totalChance;
            float offset = 0.0f;
            // The second pass rebuilds the same running total. If all five chances are zero, the
            // total and rnd are both 0, and the first check, 0 <= 0, returns index 0.
            for (int it = 0; it < 5; ++it) {
                offset += GetGuestRequestDishMasteryChance(it);
                if (rnd <= offset) {
                    return it;
                }
            }

            // Fallback when no running total reaches rnd, for example when a chance is NaN and
            // every comparison is false. It returns the highest index, 4.
            return 4;
        }

        /// <summary>
        /// Maps each preference type to its weight. A PreferenceType member without a case here
        /// throws ArgumentOutOfRangeException. GetRandomPreferenceType loops over every enum
        /// member, so adding a member to the enum without a case here makes every random draw
        /// throw.
        /// </summary>
        public float GetGuestPreferenceChance(GuestPreference.PreferenceType preferenceType) {
            switch (preferenceType) {
                case GuestPreference.PreferenceType.None:
                    return this.GuestRequestNoneChance;
                case GuestPreference.PreferenceType.Cuisine:
                    return this.GuestRequestCuisineChance;
                case GuestPreference.PreferenceType.Recipe:
                    return this.guestRequestDishChance;
                case GuestPreference.PreferenceType.RecipeWithMastery:
                    return this.guestRequestDishWithMasteryChance;
            }

            throw new System.ArgumentOutOfRangeException("preferenceType", preferenceType, null);
        }

        /// <summary>
        /// Makes the same weighted draw as GetRandomDishMasteryLevel, but over every member of
        /// GuestPreference.PreferenceType in Enum.GetValues order. That order decides which type a
        /// draw landing exactly on a boundary falls to, not the overall odds.
        /// </summary>
        public GuestPreference.PreferenceType GetRandomPreferenceType() {
            float totalChance = 0.0f;
            System.Array arr = Enum.GetValues(typeof(GuestPreference.PreferenceType));
            for (int it = 0; it < arr.Length; ++it) {
                    totalChance += GetGuestPreferenceChance((GuestPreference.PreferenceType)arr.GetValue(it));
            }

            // When all four weights are zero, the draw is 0 and the first member in Enum.GetValues
            // order is returned.
            float rnd = UnityEngine.Random.value * totalChance;
            float offset = 0.0f;
            for (int it = 0; it < arr.Length; ++it) {
                offset += GetGuestPreferenceChance((GuestPreference.PreferenceType)arr.GetValue(it));
                if (rnd <= offset) {
                    return (GuestPreference.PreferenceType)arr.GetValue(it);
                }
            }

            // Fallback when no running total reaches rnd, as happens with a NaN weight. It returns
            // the last member in Enum.GetValues order.
            return (GuestPreference.PreferenceType)arr.GetValue(arr.Length-1);
        }
    }

    /// <summary>
    /// Asset type created through the Sheets menu entry. Row storage comes from the base
    /// Sheet&lt;PlayerProgressionRecord&gt;.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(menuName="Sheets/PlayerProgressionSheet", fileName="PlayerProgressionSheet")]
    public class PlayerProgressionSheet : Sheet<PlayerProgressionRecord> {
        private const string DefaultDocumentName = "https://docs.google.com/spreadsheets/d/YOUR_DOCUMENT_ID/edit?export=csv#gid=480329123";
        private const string DefaultWorksheetName = "Player Progression";
    
        /// <summary>
        /// Assigns the default source names to the base class's documentName and worksheetName
        /// fields in the constructor, so every new instance starts with them.
        /// </summary>
        public PlayerProgressionSheet() {
            base.documentName = DefaultDocumentName;
            base.worksheetName = DefaultWorksheetName;
        }
    }
}
