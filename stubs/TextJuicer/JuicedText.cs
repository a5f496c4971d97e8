// Stand-in for TextJuicer (BrunoMikoski.TextJuicer): the text animation's progress runs from 0 to 1 over its duration on the engine's time; nothing is drawn.
using UnityEngine;

namespace BrunoMikoski.TextJuicer
{
	public class JuicedText : MonoBehaviour
	{
		[SerializeField]
		private float duration = 1f;

		[SerializeField]
		private bool playForever;

		private float progress;
		private bool isPlaying;

		public void SetProgress( float targetProgress )
		{
			progress = Mathf.Clamp01( targetProgress );
		}

		/// <summary>
		/// A text that plays forever keeps playing once it reaches the end.
		/// </summary>
		public void SetPlayForever( bool shouldPlayForever )
		{
			playForever = shouldPlayForever;
		}

		public void Play( bool fromBeginning = true )
		{
			if( fromBeginning )
			{
				progress = 0;
			}

			isPlaying = true;
		}

		private void Update()
		{
			if( !isPlaying )
			{
				return;
			}

			progress = duration > 0 ? Mathf.Min( 1f, progress + Time.deltaTime / duration ) : 1f;
			if( progress >= 1f && !playForever )
			{
				isPlaying = false;
			}
		}
	}
}
