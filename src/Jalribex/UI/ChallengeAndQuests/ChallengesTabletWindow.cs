/*
 * Tablet window for challenges with a localized title. Its children are hidden when the window is
 * shown and revealed once loading finishes, together with the Sara overlay pointing from the
 * right. On hide, the overlay is hidden only if the loaded step has run.
 */
using System;

using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.UI.Sara;
using Pelsara.Jalribex.UI.Loading;
using Pelsara.Jalribex.UI.Tablet;
using Pelsara.Jalribex.Gameplay.Characters;

using UnityEngine;


namespace Pelsara.Jalribex.UI.ChallengeAndQuests
{
	public class ChallengesTabletWindow : TabletContentWindow, IOnWindowLoaded, IOnWindowShow
	{
		protected override Pelsara.Localizations.LocalizationKey WindowTitleLocalizationKey
		{
			get
			{
				return LocalizationKeys.TabletWindowChallenges;
			}
		}

		/// <summary>
		/// Set once OnWindowLoaded runs and never reset here, so every later hide also hides the
		/// overlay.
		/// </summary>
		private bool hasBeenShown;

		protected override void HideSelf(Action callback)
		{
			if (this.hasBeenShown)
			{
				SingletonBehaviour<SaraUIOverlay>.Instance.HideInstant();
			}

			base.HideSelf(callback);
		}

		public void OnWindowLoaded()
		{
			this.hasBeenShown = true;

			SingletonBehaviour<SaraUIOverlay>.Instance.Show(SaraUIPositionType.Right, SaraAnimationType.Pointing);

			transform.SetAllChildrenActive(true);
		}

		public void OnWindowShow()
		{
			transform.SetAllChildrenActive(false);
		}
	}
}
