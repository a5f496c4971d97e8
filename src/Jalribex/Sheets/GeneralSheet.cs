/*
 * Holds one row of game-wide tuning values read from a spreadsheet worksheet and exposes them
 * read-only. GeneralRecord keeps each value in a private Unity-serialized field, and a matching
 * getter returns it; most fields are tagged with the spreadsheet column header they are bound to.
 * GeneralSheet is the asset type, created from the editor's Sheets menu, that holds these records
 * through its Sheet<GeneralRecord> base. Its constructor fills in the default document and
 * worksheet names that the base class carries.
 */
using UnityEngine;
using UnityQuickSheet;
using System.Collections.Generic;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class GeneralRecord{
		/// <summary>
		/// SerializeField lets Unity store these private fields in the asset without public
		/// setters. The Column Name gives the header text each field is tied to, so renaming the
		/// field alone leaves that binding unchanged.
		/// </summary>
		[SerializeField]
		[Column(Name = "FollowersPerScore")]
		private float followersPerScore;
		[SerializeField]
		[Column(Name = "Extra followers per tray")]
		private float extraFollowersPerTray;
		[SerializeField]
		[Column(Name = "Extra followers per guest")]
		private float extraFollowersPerGuest;
		[SerializeField]
		[Column(Name = "Seasoning Duration")]
		private float seasoningDuration;
		[SerializeField]
		[Column(Name = "Seasoning Bonus Score")]
		private float seasoningBonusScore;
		[SerializeField]
		[Column(Name = "Guest excitement comment chance")]
		private float guestExcitementCommentChance;
		[SerializeField]
		[Column(Name = "Sara quest progress comment chance")]
		private float saraQuestProgressCommentChance;
		[SerializeField]
		[Column(Name = "Gems To Coins Conversion Discount Thresholds")]
		private List<DiscountThresholds> gemsToCoinsConversionDiscountThresholds;
		[SerializeField]
		[Column(Name = "Gems To Coins Conversion Rate")]
		private float gemsToCoinsConversionRate;
		[SerializeField]
		[Column(Name = "Show Facebook Popup Time")]
		private int showFacebookPopupTime;
		[SerializeField]
		[Column(Name = "Collect Blog Max Time")]
		private int collectBlogMaxTime;
		[SerializeField]
		[Column(Name = "Start Party Cooldown")]
		private int startPartyCooldown;
		[SerializeField]
		[Column(Name = "Quadratic Value Blog Production")]
		private float quadraticValueBlogProduction;
		[SerializeField]
		[Column(Name = "Dish inventory score to sell price multiplier")]
		private float scoreSellPriceMultiplier;
		[SerializeField]
		[Column(Name = "Skip timer prices")]
		private List<SkipTimerPrice> skipTimerPrices;
		[SerializeField]
		[Column(Name = "Skip timer max price")]
		private int skipTimerMaxPrice;
		[SerializeField]
		[Column(Name = "Quest timer cooldown")]
		private int questTimerCooldown;
		/// <summary>
		/// Unlike the fields above, this one and videoReward carry no Column attribute, so they are
		/// not tied to a named header here.
		/// </summary>
		[SerializeField]
		private List<ItemBonus> tableItemsBonuses;
		[SerializeField]
		private string videoReward;
		public float FollowersPerScore { get { return followersPerScore; } }
		public float ExtraFollowersPerTray { get { return extraFollowersPerTray; } }
		public float ExtraFollowersPerGuest { get { return extraFollowersPerGuest; } }
		public float SeasoningDuration { get { return seasoningDuration; } }
		public float SeasoningBonusScore { get { return seasoningBonusScore; } }
		public float GuestExcitementCommentChance { get { return guestExcitementCommentChance; } }
		public float SaraQuestProgressCommentChance { get { return saraQuestProgressCommentChance; } }
		/// <summary>
		/// AsReadOnly wraps the stored list so callers cannot add or remove entries through this
		/// getter, but the wrapper still shows later changes to the list. A null list throws
		/// NullReferenceException here.
		/// </summary>
		public IList<DiscountThresholds> GemsToCoinsConversionDiscountThresholds { get { return gemsToCoinsConversionDiscountThresholds.AsReadOnly(); } }
		public float GemsToCoinsConversionRate { get { return gemsToCoinsConversionRate; } }
		public int ShowFacebookPopupTime { get { return showFacebookPopupTime; } }
		public int CollectBlogMaxTime { get { return collectBlogMaxTime; } }
		public int StartPartyCooldown { get { return startPartyCooldown; } }
		public float QuadraticValueBlogProduction { get { return quadraticValueBlogProduction; } }
		public float ScoreSellPriceMultiplier { get { return scoreSellPriceMultiplier; } }
		public IList<SkipTimerPrice> SkipTimerPrices { get { return skipTimerPrices.AsReadOnly(); } }
		public int SkipTimerMaxPrice { get { return skipTimerMaxPrice; } }
		public int QuestTimerCooldown { get { return questTimerCooldown; } }
		/// <summary>
		/// Returns the stored list itself rather than a read-only wrapper as the other list getters
		/// do, so callers can change the asset's data in memory.
		/// </summary>
		public List<ItemBonus> TableItemsBonuses { get { return tableItemsBonuses; } }
		public string VideoReward { get { return videoReward; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/GeneralSheet", fileName = "GeneralSheet")]
	public partial class GeneralSheet : Sheet<GeneralRecord>{
		/// <summary>
		/// These are assigned in the constructor to the base class's documentName and worksheetName
		/// fields. The worksheet name differs per sheet class, while the document name is the same
		/// in every sheet here.
		/// </summary>
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "General";
		public GeneralSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
