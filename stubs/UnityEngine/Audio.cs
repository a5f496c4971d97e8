// Stand-in for Unity (UnityEngine): audio: AudioSource keeps its settings and play state (no sound is made;
// a clip plays for its length of game time), AudioClip, AudioListener.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; } = 1f;
		public int samples { get { return (int)( length * frequency ); } }
		public int frequency { get; set; } = 44100;
		public int channels { get; set; } = 1;
		public static AudioClip Create( string name, int lengthSamples, int channels, int frequency, bool stream )
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency, channels = channels, frequency = frequency };
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		float m_StartedAt = -1f;
		bool m_Paused;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public int priority { get; set; } = 128;
		public int oneShotCount { get; private set; }
		public AudioClip lastOneShot { get; private set; }

		public bool isPlaying
		{
			get
			{
				if( m_StartedAt < 0f || m_Paused || !isActiveAndEnabled ) return false;
				return loop || clip == null || Time.time - m_StartedAt < clip.length / Mathf.Max( 0.01f, Mathf.Abs( pitch ) );
			}
		}
		public float time
		{
			get { return m_StartedAt < 0f || clip == null ? 0f : loop ? Mathf.Repeat( Time.time - m_StartedAt, clip.length ) : Mathf.Min( Time.time - m_StartedAt, clip.length ); }
			set { m_StartedAt = Time.time - value; }
		}

		public void Play() { m_StartedAt = Time.time; m_Paused = false; }
		public void Play( ulong delay ) { Play(); }
		public void PlayDelayed( float delay ) { m_StartedAt = Time.time + delay; m_Paused = false; }
		public void Stop() { m_StartedAt = -1f; m_Paused = false; }
		public void Pause() { m_Paused = true; }
		public void UnPause() { m_Paused = false; }
		public void PlayOneShot( AudioClip clip ) { PlayOneShot( clip, 1f ); }
		public void PlayOneShot( AudioClip clip, float volumeScale ) { oneShotCount++; lastOneShot = clip; }
		public static void PlayClipAtPoint( AudioClip clip, Vector3 position ) { }
		public static void PlayClipAtPoint( AudioClip clip, Vector3 position, float volume ) { }

		void OnEnable() { if( playOnAwake && clip != null && m_StartedAt < 0f ) Play(); }
	}
}
