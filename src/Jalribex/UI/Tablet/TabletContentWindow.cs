/*
 * Abstract base for tablet content windows. Its inspector flags tell TabletController whether to
 * show background, header, buttons, currencies and camera rendering, and it supplies the title and
 * the header window. Back goes to OnClickBack, which closes the last window, and Close opens
 * Navigation.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Rewards;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Windows;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Tablet
{
	public abstract class TabletContentWindow : CameraWindow
	{
		[SerializeField]
		private bool showBackground = true;
		[SerializeField, Hide("showBackground", true)]
		private bool enableCameraRendering = true;
		[SerializeField]
		private bool showHeader = true;
		[SerializeField]
		private bool showBackgroundWhenLoading = true;
		[SerializeField, HideIf("showHeader", false)]
		private bool showBackButton;
		[SerializeField, HideIf("showHeader", false)]
		private bool showCloseButton;

		[SerializeField]
		private bool showPlayerInformation;
		[SerializeField, HideIf("showHeader", false)]
		private bool showCurrencies;
		[SerializeField]
		private bool canAddCurrency = true;
		[SerializeField, HideIf("showHeader", false)]
		private Theme theme;

		public bool ShowBackButton
		{
			get
			{
				return showBackButton;
			}
		}
		public bool ShowCloseButton
		{
			get
			{
				return showCloseButton;
			}
		}

		public bool ShowBackground
		{
			get
			{
				return showBackground;
			}
		}

		public bool EnableCameraRendering
		{
			get
			{
				return enableCameraRendering;
			}
		}

		public bool ShowHeader
		{
			get
			{
				return showHeader;
			}
		}

		public bool ShowPlayerInformation
		{
			get
			{
				return showPlayerInformation;
			}
		}

		public bool ShowCurrencies
		{
			get
			{
				return showCurrencies;
			}
		}

		public Theme Theme
		{
			get
			{
				return theme;
			}
		}
		public bool ShowBackgroundWhenLoading
		{
			get
			{
				return showBackgroundWhenLoading;
			}
		}
		public bool CanAddCurrency
		{
			get { return canAddCurrency; }
		}
		protected abstract LocalizationKey WindowTitleLocalizationKey
		{
			get;
		}

		public LocalizationKey WindowTitle
		{
			get
			{
				// Wraps the subclass key with GetTitleLocalizeParameter as its parameter source,
				// which returns an empty string unless overridden.
				return new LocalizationKey(WindowTitleLocalizationKey, GetTitleLocalizeParameter);
			}
		}

		protected virtual string GetTitleLocalizeParameter()
		{
			return string.Empty;
		}

		protected virtual WindowID HeaderWindowID
		{
			get
			{
				return WindowID.TabletHeader;
			}
		}

		public TabletHeaderWindow HeaderWindow
		{
			get
			{
				// A subclass returning a null ID gets no header window.
				if(HeaderWindowID == null)
				{
					return null;
				}
				return HeaderWindowID.GetWindow <TabletHeaderWindow>();
			}
		}

		/// <summary>
		/// Lets subclasses change the back button flag at runtime, unlike the other flags, which
		/// only the inspector sets.
		/// </summary>
		protected void SetShowBackButton(bool b)
		{
			showBackButton = b;
		}

		/// <summary>
		/// Routes the framework back button through the same path as the on-screen back button, so
		/// overrides of OnClickBack cover both.
		/// </summary>
		protected override void BackButtonPressed()
		{
			OnClickBack();
		}

		public virtual void OnClickBack()
		{
			AudioController.Play("menu_general_button_back");

			windowService.Reference.CloseLast();
		}

		public virtual void OnClickClose()
		{
			windowService.Reference.Open(WindowID.Main.Navigation, true);
		}

		/// <summary>
		/// Reopens the window only after it is fully hidden, so the show handlers run again.
		/// </summary>
		public void ReloadWindow()
		{
			Close(false).WaitForHidden(() =>
			{
				Open();
			});
		}
	}
}
