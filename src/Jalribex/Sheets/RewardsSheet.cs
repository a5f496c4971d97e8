/*
 * Stores reward rows keyed by box usage and box size, each with an integer chance and the amounts
 * it grants, and picks one at random for a requested usage and size. RewardsSheet lazily builds a
 * two-level index, usage then size, whose leaves are RandomList collections filled with each row
 * and its Chance. GetRewardsRecord asks the matching leaf for a random row. The index lives only
 * in memory and is built once per instance, on the first query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityQuickSheet;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.Sheets {
    /// <summary>
    /// Read-only row. Several rows may share a usage and size, and they then compete in one
    /// RandomList.
    /// </summary>
    [Serializable]
    public class RewardsRecord {

        /// <summary>
        /// 
        /// Field Name                       Type            GoogleDoc
        /// RewardBoxUsage                   RewardBoxUsage            Reward Box Usage
        /// Chance                           int             Chance
        /// RewardBoxSize                    RewardBoxSize                    Reward Box Size
        /// Tips                             int             Tips
        /// SoftCurrencyMultiplier          float           Soft Currency Multiplier
        /// HardCurrency                     int             Hard Currency
        /// IngredientBagsLevel1             int             Ingredient bags Level 1
        /// IngredientBagsLevel2             int             Ingredient bags Level 2
        /// IngredientBagsLevel3             int             Ingredient bags Level 3
        /// </summary>
        /// 
        [SerializeField]
        [Column("Reward Box Usage")]
        private RewardBoxUsage rewardBoxUsage;

        /// <summary>
        /// Passed with the row to RandomList.Add when the index is built, so it only weighs the row
        /// against others with the same usage and size.
        /// </summary>
        [SerializeField]
        [Column("Chance")]
        private int chance;

        [SerializeField]
        [Column("Reward Box Size")]
        private RewardBoxSize rewardBoxSize;

        [SerializeField]
        [Column("Tips")]
        private int tips;

        [SerializeField]
        [Column("Soft Currency Multiplier")]
        private float softCurrencyMultiplier;

        [SerializeField]
        [Column("Hard Currency")]
        private int hardCurrency;

        [SerializeField]
        [Column("Ingredient bags Level 1")]
        private int ingredientBagsLevel1;

        [SerializeField]
        [Column("Ingredient bags Level 2")]
        private int ingredientBagsLevel2;

        [SerializeField]
        [Column("Ingredient bags Level 3")]
        private int ingredientBagsLevel3;

        public RewardBoxUsage RewardBoxUsage {
            get {
                return this.rewardBoxUsage;
            }
        }

        public int Chance {
            get {
                return this.chance;
            }
        }

        public RewardBoxSize RewardBoxSize {
            get {
                return this.rewardBoxSize;
            }
        }

        public int Tips {
            get {
                return this.tips;
            }
        }

        public float SoftCurrencyMultiplier {
            get {
                return this.softCurrencyMultiplier;
            }
        }

        public int HardCurrency {
            get {
                return this.hardCurrency;
            }
        }

        public int IngredientBagsLevel1 {
            get {
                return this.ingredientBagsLevel1;
            }
        }

        public int IngredientBagsLevel2 {
            get {
                return this.ingredientBagsLevel2;
            }
        }

        public int IngredientBagsLevel3 {
            get {
                return this.ingredientBagsLevel3;
            }
        }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/RewardsSheet", fileName = "RewardsSheet")]
    public class RewardsSheet : Sheet<RewardsRecord> {
        /// <summary>
        /// Invoke QuickSheet from the Editor Menu: Tools -> Quick Sheet to display the QuickSheetWindow
        /// </summary>
        private const string DefaultDocumentName = "Sara's Big Balance Sheet";
        private const string DefaultWorksheetName = "Rewards";

        /// <summary>
        /// Null until BuildQueryIndex runs. NonSerialized keeps it out of serialization, so it is
        /// rebuilt from the rows rather than stored with the asset.
        /// </summary>
        [NonSerialized]
        private Dictionary<RewardBoxUsage, Dictionary<RewardBoxSize, RandomList<RewardsRecord>>> queryIndex;

        public RewardsSheet() {
            base.documentName = DefaultDocumentName;
            base.worksheetName = DefaultWorksheetName;
        }

        /// <summary>
        /// Picks a random record, weighted by chance, for the given usage and size.
        /// </summary>
        /// <returns>Matching row or null</returns>
        public RewardsRecord GetRewardsRecord(RewardBoxUsage usage, RewardBoxSize size) {
            BuildQueryIndex();

            Dictionary<RewardBoxSize, RandomList<RewardsRecord>> sizes;
            // Both lookups use TryGetValue, so an unknown usage, or a known usage with no row of
            // that size, returns null rather than throwing.
            if (!queryIndex.TryGetValue(usage, out sizes)) {
                return null;
            }

            RandomList<RewardsRecord> options;
            if (!sizes.TryGetValue(size, out options)) {
                return null;
            }

            return options.ChooseRandom();
        }

        /// <summary>
        /// Walks the rows in sheet order, creating the usage map and size list the first time each
        /// key appears. Rows added after the first call are not indexed.
        /// </summary>
        private void BuildQueryIndex() {
            if (queryIndex != null) {
                return;
            }

            queryIndex = new Dictionary<RewardBoxUsage, Dictionary<RewardBoxSize, RandomList<RewardsRecord>>>();

            for (int i = 0; i < this.Count; ++i) {
                RewardsRecord query = this[i];

                if (!queryIndex.ContainsKey(query.RewardBoxUsage)) {
                    queryIndex[query.RewardBoxUsage] = new Dictionary<RewardBoxSize, RandomList<RewardsRecord>>();
                }

                Dictionary<RewardBoxSize, RandomList<RewardsRecord>> sizes = queryIndex[query.RewardBoxUsage];

                if (!sizes.ContainsKey(query.RewardBoxSize)) {
                    sizes[query.RewardBoxSize] = new RandomList<RewardsRecord>();
                }

                // A row whose usage and size pair has already appeared is appended to the same
                // list; it does not replace the earlier row.
                sizes[query.RewardBoxSize].Add(query.Chance, query);
            }
        }

        /// <summary>
        /// Draws from the whole records collection, without the usage and size grouping that
        /// GetRewardsRecord uses.
        /// </summary>
        public RewardsRecord GetRandom() {
            return records.Random();
        }
    }
}
