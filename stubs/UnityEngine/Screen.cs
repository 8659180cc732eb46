// Stand-in for UnityEngine.Screen (engine not available): a fixed 1280x720 screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen = true;
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		public static Resolution currentResolution
		{
			get { return new Resolution { width = width, height = height }; }
		}
	}
}
