/*
 * Fills the guest card canvas. The write-only properties push text and the reward texture straight
 * into serialized UI components. InitAvatarData loads the guest's avatar data and textures before
 * handing them to the avatar view.
 */
using UnityEngine;

using Pelsara.Jalribex.Avatars;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Rewards
{
	public class CardCanvasController : MonoBehaviour
	{
		/// <summary>
		/// These references must be assigned in the prefab; each setter below dereferences its
		/// component directly.
		/// </summary>
		[SerializeField] private AvatarGUI avatarGUI;

		[SerializeField] private Text guestLevel;
		[SerializeField] private Text guestName;
		[SerializeField] private Text guestHeader;
		[SerializeField] private Text guestContent;
		[SerializeField] private RawImage rewardPreview;
		[SerializeField] private Text rewardCount;

		private AvatarData avatarData;

		public string GuestLevel
		{
			set{ guestLevel.text = value;}
		}

		public string GuestName
		{
			set{ guestName.text = value;}
		}

		public string GuestHeader
		{
			set{ guestHeader.text = value;}
		}

		public string GuestContent
		{
			set{guestContent.text = value;}
		}

		public string RewardCount
		{
			set{rewardCount.text = value;}
		}

		public Texture RewardPreview
		{
			set{rewardPreview.texture = value;}
		}

		public void InitAvatarData(AvatarData avatarDat)
		{
			avatarData = avatarDat;

			if(avatarData.IsLoaded == false)
			{
				avatarData.Load();
			}

			// Displayed twice: once with false after the avatar data is loaded, and again with
			// true after both textures have been loaded.
			avatarGUI.Display(avatarData, false);

			if(avatarData.StaticTexture.IsLoaded == false)
			{
				avatarData.StaticTexture.Load();
			}

			if(avatarData.AnimatedTexture.IsLoaded == false)
			{
				avatarData.AnimatedTexture.Load();
			}

			avatarGUI.Display(avatarData, true);
		}
	}
}
