namespace Pelsara.Jalribex.UI.Blog
{
	using Pelsara.Framework.UserInterface;
	using Pelsara.Localizations;
	using Pelsara.Jalribex.PlayerData;
	using Pelsara.Jalribex.UI.Tablet;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// The tablet screen where the player starts the blog (the tutorial's Step8 opens it and waits until it is left): it
	/// shows the blog's name, the default one made of the player's name while the blog has none; create gives the blog
	/// that name and goes back to the screen before.
	/// </summary>
	public class BlogCreationWindow : TabletContentWindow, IOnWindowInitialized, IOnWindowShow
	{
		[SerializeField]
		private Text blogNameText;

		[SerializeField]
		private Button createButton;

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
			blogNameText.text = string.IsNullOrEmpty(LocalPlayer.Instance.BlogName)
				? string.Format(LocalizationKeys.DefaultBlogName.Localized, LocalPlayer.Instance.Name)
				: LocalPlayer.Instance.BlogName;
		}

		private void OnClickCreate()
		{
			AudioController.Play("menu_general_button_select");
			LocalPlayer.Instance.SetBlogName(blogNameText.text);
			Close(true);
		}
	}
}
