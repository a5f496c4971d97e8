using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.Home.Content
{
	/// <summary>
	/// The home tile of the dinner party: a click opens the guest invitation. While the party timer
	/// runs it shows the time left; once it has run out the tile is highlighted.
	/// </summary>
	public class TabletBlockDinnerParty : TabletBlockBase, IOnWindowShow
	{
		[SerializeField]
		private Text timerText;

		public override void OnPointerClick( PointerEventData eventData )
		{
			base.OnPointerClick( eventData );
			windowService.Reference.Open( WindowID.Main.GuestInvite );
		}

		public override void CheckHighlight()
		{
			base.CheckHighlight();
			ToggleHighlight( !IsPartyTimerRunning );
		}

		public void OnWindowShow()
		{
			UpdateTimer();
		}

		private void Update()
		{
			UpdateTimer();
		}

		private bool IsPartyTimerRunning
		{
			get { return LocalPlayer.Instance.PartyTimer != null && !LocalPlayer.Instance.PartyTimer.IsFinished; }
		}

		private void UpdateTimer()
		{
			bool running = IsPartyTimerRunning;
			timerText.gameObject.SetActive( running );
			if( running )
			{
				timerText.text = LocalPlayer.Instance.PartyTimer.RemainingTimeAsSeconds.TimeToStringHHMMSS();
			}
		}
	}
}
