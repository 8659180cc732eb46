// Stand-in for UnityEngine.AnimationCurve and Keyframe (engine not available): a curve evaluated by linear
// interpolation between its keys (tangents are ignored), clamped at both ends.
namespace UnityEngine
{
	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
				return 0f;
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time < keys[i].time)
				{
					Keyframe a = keys[i - 1];
					Keyframe b = keys[i];
					return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
