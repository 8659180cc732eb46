// Stand-in for UnityEngine.Random (engine not available): a seedable generator with the engine's Range semantics
// (int max exclusive, float max inclusive).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();
		static int m_Seed;

		public static int seed
		{
			get { return m_Seed; }
			set
			{
				m_Seed = value;
				rng = new System.Random(value);
			}
		}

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

		public static Vector3 onUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = insideUnitSphere;
				while (v.sqrMagnitude < 1E-06f);
				return v.normalized;
			}
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				Vector2 v;
				do
					v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
				while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}
}
