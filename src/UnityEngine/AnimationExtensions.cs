using System.Collections;

namespace UnityEngine
{
	public static class AnimationExtensions
	{
		/// <summary>
		/// Yields until the legacy animation has stopped playing.
		/// </summary>
		public static IEnumerator WaitForCompletion( this Animation animation )
		{
			while( animation != null && animation.isPlaying )
			{
				yield return null;
			}
		}
	}
}
