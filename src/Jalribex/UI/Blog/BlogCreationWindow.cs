namespace Pelsara.Jalribex.UI.Blog
{
	using Pelsara.Framework.UserInterface;
	using Pelsara.Localizations;
	using Pelsara.Jalribex.PlayerData;
	using Pelsara.Jalribex.UI.Tablet;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// The tablet screen where the player starts the blog (the tutorial's Step8 opens it and waits until it is left): the
	/// blog's name to type, given as the default one made of the player's name while the blog has none. Create gives the
	/// blog the name (an empty one keeps the name given), saves and goes back to the screen before.
	/// </summary>
	public class BlogCreationWindow : TabletContentWindow, IOnWindowInitialized, IOnWindowShow
	{
		[SerializeField]
		private InputField nameInput;

		[SerializeField]
		private Button createButton;

		private string givenName;

		protected override LocalizationKey WindowTitleLocalizationKey
		{
			get { return LocalizationKeys.TabletWindowBlogCreation; }
		}

		public void OnWindowInitialized(Window window)
		{
			createButton.onClick.AddListener(OnClickCreate);
		}

		public void OnWindowShow()
		{
			givenName = string.IsNullOrEmpty(LocalPlayer.Instance.BlogName)
				? string.Format(LocalizationKeys.DefaultBlogName.Localized, LocalPlayer.Instance.Name)
				: LocalPlayer.Instance.BlogName;
			nameInput.text = givenName;
		}

		private void OnClickCreate()
		{
			AudioController.Play("menu_general_button_select");
			string typedName = nameInput.text.Trim();
			LocalPlayer.Instance.SetBlogName(typedName.Length > 0 ? typedName : givenName);
			LocalPlayer.Instance.Save();
			Close(true);
		}
	}
}
