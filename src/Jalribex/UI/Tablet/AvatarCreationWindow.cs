using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Avatars.Parts;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet
{
	/// <summary>
	/// The player makes their avatar: a random look of the chosen gender, another one at each roll, and a name.
	/// Done gives both to the local player (a name left empty keeps the current one), saves and closes; while the player
	/// has no name yet, done with an empty name leaves the window open for one.
	/// </summary>
	public class AvatarCreationWindow : TabletContentWindow, IOnWindowInitialized, IOnWindowShow
	{
		[SerializeField]
		private AvatarGUI avatarGUI;
		[SerializeField]
		private Button maleButton;
		[SerializeField]
		private Button femaleButton;
		[SerializeField]
		private Button randomButton;
		[SerializeField]
		private Text nameLabel;
		[SerializeField]
		private InputField nameInput;
		[SerializeField]
		private Button doneButton;

		private Gender gender = Gender.Female;
		private AvatarData avatarData;

		protected override LocalizationKey WindowTitleLocalizationKey
		{
			get { return LocalizationKeys.TabletWindowAvatarCreation; }
		}

		public void OnWindowInitialized( Window window )
		{
			maleButton.onClick.AddListener( () => SetGender( Gender.Male ) );
			femaleButton.onClick.AddListener( () => SetGender( Gender.Female ) );
			randomButton.onClick.AddListener( GenerateAvatar );
			doneButton.onClick.AddListener( OnClickDone );
		}

		/// <summary>
		/// Starts from the player's own avatar and name when there are some (a replayed tutorial), else from a random look.
		/// </summary>
		public void OnWindowShow()
		{
			nameLabel.text = LocalizationKeys.AvatarCreationYourName.Localized;
			nameInput.text = LocalPlayer.Instance.Name;
			if( LocalPlayer.Instance.HasAvatar )
			{
				Display( LocalPlayer.Instance.Avatar );
			}
			else
			{
				GenerateAvatar();
			}
		}

		private void SetGender( Gender targetGender )
		{
			gender = targetGender;
			GenerateAvatar();
		}

		private void GenerateAvatar()
		{
			// A roll the player passed over is no one's avatar: its model and textures go.
			if( avatarData != null && avatarData != LocalPlayer.Instance.Avatar )
			{
				avatarData.Unload();
			}
			var generated = AvatarData.GenerateRandom( gender );
			// Rendered at the size the local player's avatar is shown.
			generated.SetTextureDimensions( new Vector2( 512f, 512f ) );
			Display( generated );
		}

		private void Display( AvatarData targetAvatarData )
		{
			avatarData = targetAvatarData;
			avatarGUI.Display( avatarData, true );
			avatarGUI.Load();
		}

		private void OnClickDone()
		{
			string typedName = nameInput.text.Trim();
			if( typedName.Length == 0 && string.IsNullOrEmpty( LocalPlayer.Instance.Name ) )
			{
				return;
			}
			LocalPlayer.Instance.SetAvatar( avatarData );
			if( typedName.Length > 0 )
			{
				LocalPlayer.Instance.SetName( typedName );
			}
			LocalPlayer.Instance.Save();
			Close();
		}
	}
}
