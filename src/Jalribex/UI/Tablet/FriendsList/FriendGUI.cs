using Pelsara.Localizations;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.FriendsList
{
	/// <summary>
	/// GUI for a Friend.
	/// </summary>
	public class FriendGUI : MonoBehaviour, IItemGUI<Player>
	{
		#region Fields

		/// <summary>
		/// Text element for the name
		/// </summary>
		[SerializeField]
		private Text friendName;

		/// <summary>
		/// Text element for the level
		/// </summary>
		[SerializeField]
		private Text friendLevel;

		/// <summary>
		/// Reference to the avatar GUI.
		/// </summary>
		[SerializeField]
		private AvatarGUI avatarGUI;

		/// <summary>
		/// Reference to the avatar GUI subprefab.
		/// </summary>
		[SerializeField]
		private AvatarGUISubPrefab avatarGUISubPrefab;

		/// <summary>
		/// Reference to the seasoning gui
		/// </summary>
		[SerializeField]
		private SeasoningGUI seasoningGUI;

		/// <summary>
		/// The animated state of the avatar on display.
		/// </summary>
		[SerializeField]
		private bool animatedAvatar = true;

		/// <summary>
		/// The target player for this gui. 
		/// </summary>
		private Player player;

		#endregion

		#region Methods

		/// <summary>
		/// Gets the targeted <see cref="Player"/>.
		/// </summary>
		public Player Player => player;

		/// <summary>
		/// Initialize the object with its current properties
		/// </summary>
		public void Initialize(Player targetItem)
		{
			// Stored first because SeasoningGUI.Initialize reads it back through the Player
			// property.
			player = targetItem;

			// Falls back to the subprefab instance when no direct avatar GUI is assigned; one of
			// the two must be set.
			if (avatarGUI == null)
				avatarGUI = avatarGUISubPrefab.Instance;

			avatarGUI.Display(player.Avatar, animatedAvatar);
			friendName.text = player.Name;

			// Level and seasoning parts are optional so this GUI also serves layouts without them,
			// such as the invite list.
			if (friendLevel != null)
				friendLevel.text = $"{LocalizationKeys.LvlText.Localized}. {player.Level.Value + 1}";

			if (seasoningGUI != null)
				seasoningGUI.Initialize(this);
		}

		public void OnShow()
		{

		}
		#endregion
	}
}
