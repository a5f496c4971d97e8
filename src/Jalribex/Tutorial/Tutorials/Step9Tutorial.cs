/*
 * Runs the ninth tutorial step after the step 8 tutorial completes. It first shows and then hides
 * the phone and turns off auto slide-open and floating notifications. Only when the local player
 * has a dinner party waiting to be displayed does it go on. In that case it plays a dialog, opens
 * the dinner party result window, tracks the event, and waits until the navigation window has
 * shown and one more end of frame has passed.
 */
using System.Collections;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Phone;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Tutorial.Tutorials
{
	public class Step9Tutorial : Tutorial
	{
		public override TutorialID ID
		{
			get { return TutorialID.Step9; }
		}

		[SerializeField]
		[FormerlySerializedAs("step7Tutorial")]
		private Step8Tutorial step8Tutorial;

		[SerializeField]
		private SaraDialog saraDialog1;

		[SerializeField]
		private Button closeButton;

		private readonly ServiceReference<IWindowService> windowService = new ServiceReference<IWindowService>();

		protected override void RegisterHooks()
		{
			// This step plays when the step 8 tutorial raises OnComplete.
			step8Tutorial.OnComplete += Play;
		}

		protected override IEnumerator PlayEnumerator()
		{
			SingletonBehaviour<PhoneGUI>.Instance.Show(false);
			SingletonBehaviour<PhoneGUI>.Instance.Hide(false);
			// Auto slide-open and floating notifications stay off when this method ends, because
			// it never turns them back on.
			SingletonBehaviour<PhoneGUI>.Instance.SetAutoSlideOpen(false);
			SingletonBehaviour<PhoneGUI>.Instance.ShowFloatingNotifications(false);

			// With no pending dinner party the step ends at once, with no dialog and no tracking.
			if (LocalPlayer.Instance.GetDinnerPartyToBeDisplayed() != null)
			{
				yield return saraDialog1.PlayDialogEnumerator(OnShowText);

				yield return WindowID.Main.DinnerPartyResult.GetWindow().Open().WaitForShown();
				tutorialEventTracker.Track();
				// The step ends only after the navigation window has shown, followed by a wait for
				// the end of the frame.
				yield return WindowID.Main.Navigation.GetWindow().WaitForShown();
				yield return new WaitForEndOfFrame();
			}

		}
	}
}
