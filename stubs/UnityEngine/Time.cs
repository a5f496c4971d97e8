// Stand-in for Unity (UnityEngine): Time, advanced by EngineLoop.Frame (the host says each frame's delta).
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;

		internal static void Advance( float delta )
		{
			frameCount++;
			unscaledDeltaTime = delta;
			deltaTime = delta * timeScale;
			time += deltaTime;
			unscaledTime += delta;
			// Grows only by the deltas given to Advance, unlike Unity, where it reads the real
			// clock even within a frame.
			realtimeSinceStartup += delta;
		}

		internal static void ResetClock()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
