// Stand-in for UnityEngine.Time (engine not available): simulated clock. EngineLoop advances it by a fixed frame
// time each frame (scaled by timeScale); realtimeSinceStartup and the unscaled values follow the simulated frames.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }

		public static float realtimeSinceStartup
		{
			get { return unscaledTime; }
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = fixedTime = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
