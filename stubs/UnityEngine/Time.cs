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
		public static float timeSinceLevelLoad { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime { get { return time; } }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;

		internal static void Advance( float delta )
		{
			frameCount++;
			unscaledDeltaTime = delta;
			deltaTime = delta * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			unscaledTime += delta;
			realtimeSinceStartup += delta;
		}

		internal static void ResetClock()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
