/*
 * One achievement row read from a spreadsheet; Column attributes tie fields to sheet headers, and
 * read-only properties expose them. PlatformID picks one of four store IDs from the running
 * platform and the build's AchievementIdSource setting. RewardBox builds a single-item box on
 * first read, holding a soft or hard currency reward of the row's amount. It then keeps that box
 * for later reads.
 */
using System;
using Pelsara.Framework.ResourceAssets.Utils;
using Pelsara.Jalribex.Build;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Rewards;
using UnityEngine;
using UnityEngine.Serialization;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    public class AchievementsRecord
    {
        /// <summary>
        /// Unlike the other serialized fields, this one carries no Column attribute.
        /// </summary>
        [SerializeField]
        private ObjectiveSettings objectiveSettings;

        [SerializeField]
        [Column(Name = "Id")]
        private string id;

        [SerializeField]
        [Column(Name = "TitleLocalizationKey")]
        private string titleLocalizationKey;

        [SerializeField]
        [Column(Name = "DescriptionLocalizationKey")]
        private string descriptionLocalizationKey;

        [SerializeField]
        [Column(Name = "iOS Pelsara ID")]
        private string iOSPelsaraID;

        [SerializeField]
        [Column(Name = "iOS Daltavik ID")]
        private string iOSDaltavikID;

        [SerializeField]
        [Column(Name = "Android Pelsara ID")]
        private string androidPelsaraID;

        [SerializeField]
        [Column(Name = "Android Daltavik ID")]
        private string androidDaltavikID;

        [SerializeField]
        [Column(Name = "Reward Currency")]
        private CurrencyType currencyType;

        [SerializeField]
        [Column(Name = "Reward Amount")]
        private int rewardAmount;

        /// <summary>
        /// Cache for RewardBox. NonSerialized keeps it out of serialized data, so it starts null
        /// and is built again on first read.
        /// </summary>
        [NonSerialized]
        private RewardBox rewardBox;


        public ObjectiveSettings ObjectiveSettings
        {
            get { return objectiveSettings; }
        }

        public string Id
        {
            get { return id; }
        }

        public string TitleLocalizationKey
        {
            get { return titleLocalizationKey; }
        }

        public string DescriptionLocalizationKey
        {
            get { return descriptionLocalizationKey; }
        }

        /// <summary>
        /// iPhone builds read the iOS columns, and every other platform, the editor included, reads
        /// the Android columns. An AchievementIdSource outside the two handled values gives an
        /// empty string.
        /// </summary>
        public string PlatformID
        {
            get
            {
                switch ( Application.platform )
                {
                    case RuntimePlatform.IPhonePlayer:
                        
                        var achSource = BuildEnvironment.Instance.BuildConfig.AchievementIdSource;
                        switch ( achSource )
                        {
                            case AchievementIDSource.Pelsara:
                                return iOSPelsaraID;
                            case AchievementIDSource.Daltavik:                        
                                return iOSDaltavikID;
                            default:
                                return string.Empty;
                        }

                    default:
                        switch ( BuildEnvironment.Instance.BuildConfig.AchievementIdSource )
                        {
                            case AchievementIDSource.Pelsara:
                                return androidPelsaraID;
                            case AchievementIDSource.Daltavik:
                                return androidDaltavikID;
                            default:
                                return string.Empty;
                        }
                }
            }
        }

        /// <summary>
        /// Built only on the first read. Soft and Hard currency each map to their own reward type
        /// carrying rewardAmount; any other currency throws ArgumentOutOfRangeException.
        /// </summary>
        public RewardBox RewardBox
        {
            get
            {
                if ( rewardBox == null )
                {
                    rewardBox = new RewardBox( RewardBoxUsage.Achievements, RewardBoxSize.SingleItem );
                    switch ( currencyType )
                    {
                        case CurrencyType.Soft:
                            rewardBox.Rewards.Add( new SoftCurrencyReward( rewardAmount ) );
                            break;
                        case CurrencyType.Hard:
                            rewardBox.Rewards.Add( new HardCurrencyReward( rewardAmount ) );
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                return rewardBox;
            }
        }
    }
}
