// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects, UnityStandardAssets.CinematicEffects): camera effect components that keep their settings and enabled state; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
	}

	public class DepthOfField : MonoBehaviour
	{
		/// <summary>
		/// The object the focus follows.
		/// </summary>
		public Transform focalTransform;
	}
}

namespace UnityStandardAssets.CinematicEffects
{
	public class LensAberrations : MonoBehaviour
	{
		[System.Serializable]
		public struct VignetteSettings
		{
			/// <summary>
			/// How much the vignette blurs the edges, 0 to 1.
			/// </summary>
			public float blur;
		}

		public VignetteSettings vignette;
	}
}
