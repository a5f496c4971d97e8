using System;
using System.Linq;
using UnityEngine;
using UnityQuickSheet;

using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.Sheets {
    /// <summary>
    /// One row of quest balance values. Only the level range and box size have Column attributes;
    /// the other fields depend on the importer matching them by name.
    /// </summary>
    [Serializable]

    public class QuestsRecord {

        /// <summary>
        /// 
        /// Field Name           Type           GoogleDoc
        /// Dish-Chance          float           Dish Chance
        /// Dish-Reward          float           Dish Reward
        /// Followers Dish Reward        float           Followers Dish Reward
        /// Cuisine-Reward       float           Cuisine Reward
        /// Followers Cuisine Reward     float           Followers Cuisine Reward
        /// Dish Amount Range    IntRange        Dish Amount Range
        /// Objective Settings   float           Objective Settings
        /// Player Level Min     int             Player level min
        /// Player Level Max     int             Player level max
        /// Reward Box Size     RewardBoxSize             Reward Box Size
        /// 
        /// </summary>
        /// 
        [SerializeField]
        private float dishChance;

        [SerializeField]
        private float dishReward;

        [SerializeField]
        private float followersDishReward;

        [SerializeField]
        private float cuisineReward;

        [SerializeField]
        private float followersCuisineReward;

        /// <summary>
        /// Fields of IntRange and ObjectiveSettings type are filled as composite values rather than
        /// a single named column.
        /// </summary>
        [SerializeField]
        private IntRange dishAmountRange;

        [SerializeField]
        private ObjectiveSettings objectiveSettings;

        /// <summary>
        /// Together with playerLevelMax, this sets the player levels this quest row applies to.
        /// </summary>
        [SerializeField]
        [Column("Player level min")]
        private int playerLevelMin;

        [SerializeField]
        [Column("Player level max")]
        private int playerLevelMax;

        [SerializeField]
        [Column("Reward Box Size")]
        private RewardBoxSize rewardBoxSize;


        public float DishChance {
            get {
                return this.dishChance;
            }
        }

        public float DishReward {
            get {
                return this.dishReward;
            }
        }

        public float FollowersDishReward {
            get {
                return this.followersDishReward;
            }
        }

        public float CuisineReward {
            get {
                return this.cuisineReward;
            }
        }

        public float FollowersCuisineReward {
            get {
                return this.followersCuisineReward;
            }
        }

        public IntRange DishAmountRange {
            get {
                return this.dishAmountRange;
            }
        }

        public ObjectiveSettings ObjectiveSettings {
            get {
                return this.objectiveSettings;
            }
        }

        public int PlayerLevelMin {
            get {
                return this.playerLevelMin;
            }
        }

        public int PlayerLevelMax {
            get {
                return this.playerLevelMax;
            }
        }

        public RewardBoxSize RewardBoxSize {
            get {
                return this.rewardBoxSize;
            }
        }
    }

    /// <summary>
    /// The ScriptableObject asset for the Quests worksheet.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/QuestsSheet", fileName = "QuestsSheet")]
    public class QuestsSheet : Sheet<QuestsRecord> {
        /// <summary>
        /// Invoke QuickSheet from the Editor Menu: Tools -> Quick Sheet to display the QuickSheetWindow
        /// </summary>
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "Quests";

        public QuestsSheet() {
            base.documentName = DefaultDocumentName;
            base.worksheetName = DefaultWorksheetName;
        }
    }
}
