// Stand-in for Unity (UnityEngine): AudioClip, a sound asset (its length kept; no sound is made).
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
}
