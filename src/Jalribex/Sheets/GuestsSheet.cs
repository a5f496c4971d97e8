/*
 * Describes one guest per row and the GuestsSheet asset that stores those rows. Each private
 * serialized field has a getter of the same name. Only Name is tied to a spreadsheet column
 * header; the rest, including the arrays and the nested AvatarRecord, carry no Column attribute.
 * The constructor fills in default document and worksheet names on the Sheet base.
 */
using UnityEngine;
using UnityQuickSheet;
using Pelsara.Jalribex.Gameplay;
namespace Pelsara.Jalribex.Sheets{
	[System.Serializable]
	public partial class GuestsRecord{
		[SerializeField]
		[Column(Name = "Name")]
		private string name;
		[SerializeField]
		private string id;
		[SerializeField]
		private int unlockLevel;
		/// <summary>
		/// The array getters below return these arrays directly, so a caller that writes to an
		/// element changes the record's data for every other reader.
		/// </summary>
		[SerializeField]
		private int[] levelUpExp;
		[SerializeField]
		private int age;
		[SerializeField]
		private int questComments;
		[SerializeField]
		private int badComments;
		[SerializeField]
		private int averageComments;
		[SerializeField]
		private int goodComments;
		[SerializeField]
		private int goodByeComments;
		[SerializeField]
		private int rewardComments;
		[SerializeField]
		private string[] rewardItems;
		[SerializeField]
		private string[] cuisineLikes;
		[SerializeField]
		private string[] cuisineDislikes;
		/// <summary>
		/// A nested serialized object rather than a single column value.
		/// </summary>
		[SerializeField]
		private AvatarRecord avatarData;
		public string Name { get { return name; } }
		public string ID { get { return id; } }
		public int UnlockLevel { get { return unlockLevel; } }
		public int[] LevelUpExp { get { return levelUpExp; } }
		public int Age { get { return age; } }
		public int QuestComments { get { return questComments; } }
		public int BadComments { get { return badComments; } }
		public int AverageComments { get { return averageComments; } }
		public int GoodComments { get { return goodComments; } }
		public int GoodByeComments { get { return goodByeComments; } }
		public int RewardComments { get { return rewardComments; } }
		public string[] RewardItems { get { return rewardItems; } }
		public string[] CuisineLikes { get { return cuisineLikes; } }
		public string[] CuisineDislikes { get { return cuisineDislikes; } }
		public AvatarRecord AvatarData { get { return avatarData; } }
	}

	[System.Serializable]
	[CreateAssetMenu(menuName="Sheets/GuestsSheet", fileName = "GuestsSheet")]
	public partial class GuestsSheet : Sheet<GuestsRecord>{
		private const string DefaultDocumentName = "Sara's Big Balance Sheet";
		private const string DefaultWorksheetName = "Guests";
		public GuestsSheet(){
			documentName = DefaultDocumentName;
			worksheetName = DefaultWorksheetName;
		}
	}
}
