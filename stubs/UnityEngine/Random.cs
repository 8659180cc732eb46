// Stand-in for UnityEngine.Random (engine not available): random numbers with the engine's Range semantics
// (int max exclusive, float max inclusive).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static float value { get { return rng.Next(0, 0x1000001) / (float)0x1000000; } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return rng.Next(min, max);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}
}
