/*
 * Holds the player's sound-effect, music and notification switches, all on by default, as
 * serialized fields read through getters and changed only through the Set methods.
 */
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData
{
	public class Settings
	{
		#region Serialized data

		[SerializeField] bool playSoundFX = true;
		[SerializeField] bool playMusic = true;
		[SerializeField] bool showNotification = true;

		#endregion

		public bool PlaySoundFx
		{
			get { return playSoundFX; }
		}

		public bool PlayMusic
		{
			get { return playMusic; }
		}

		public bool ShowNotification
		{
			get { return showNotification; }
		}

		public void SetPlaySoundFX(bool isOn)
		{
			playSoundFX = isOn;
		}

		public void SetPlayMusic(bool isOn)
		{
			playMusic = isOn;
		}

		public void SetPlayNotification(bool isOn)
		{
			showNotification = isOn;
		}
	}
}
