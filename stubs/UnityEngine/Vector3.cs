// Stand-in for UnityEngine.Vector3 (engine not available): 3D vector maths.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public const float kEpsilon = 1E-05f;
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y)
		{
			this.x = x;
			this.y = y;
			z = 0f;
		}

		public float this[int index]
		{
			get
			{
				switch (index)
				{
				case 0: return x;
				case 1: return y;
				case 2: return z;
				default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
			set
			{
				switch (index)
				{
				case 0: x = value; break;
				case 1: y = value; break;
				case 2: z = value; break;
				default: throw new IndexOutOfRangeException("Invalid Vector3 index!");
				}
			}
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { return Normalize(this); } }

		public void Normalize()
		{
			this = Normalize(this);
		}

		public void Set(float newX, float newY, float newZ)
		{
			x = newX;
			y = newY;
			z = newZ;
		}

		public static Vector3 Normalize(Vector3 value)
		{
			float m = value.magnitude;
			if (m > kEpsilon)
				return value / m;
			return zero;
		}

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static float Angle(Vector3 from, Vector3 to)
		{
			return Mathf.Acos(Mathf.Clamp(Dot(from.normalized, to.normalized), -1f, 1f)) * Mathf.Rad2Deg;
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }


		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return LerpUnclamped(a, b, Mathf.Clamp01(t)); }
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f)
				return target;
			return current + d / m * maxDistanceDelta;
		}

		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
		{
			if (vector.sqrMagnitude > maxLength * maxLength)
				return vector.normalized * maxLength;
			return vector;
		}

		public static Vector3 Reflect(Vector3 inDirection, Vector3 inNormal)
		{
			return inDirection - 2f * Dot(inNormal, inDirection) * inNormal;
		}

		public static Vector3 Project(Vector3 vector, Vector3 onNormal)
		{
			float d = Dot(onNormal, onNormal);
			if (d < Mathf.Epsilon)
				return zero;
			return onNormal * Dot(vector, onNormal) / d;
		}

		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float ma = a.magnitude;
			float mb = b.magnitude;
			if (ma < kEpsilon || mb < kEpsilon)
				return Lerp(a, b, t);
			float angle = Angle(a, b);
			Vector3 axis = Cross(a, b);
			if (axis.sqrMagnitude < kEpsilon * kEpsilon)
				return Lerp(a, b, t);
			return Quaternion.AngleAxis(angle * t, axis) * (a / ma) * Mathf.Lerp(ma, mb, t);
		}

		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float mc = current.magnitude;
			float mt = target.magnitude;
			if (mc < kEpsilon || mt < kEpsilon)
				return MoveTowards(current, target, maxMagnitudeDelta);
			float angle = Angle(current, target) * Mathf.Deg2Rad;
			float m = Mathf.MoveTowards(mc, mt, maxMagnitudeDelta);
			if (angle <= maxRadiansDelta)
				return target / mt * m;
			Vector3 axis = Cross(current, target);
			if (axis.sqrMagnitude < kEpsilon * kEpsilon)
				axis = Cross(current, Mathf.Abs(current.normalized.y) < 0.9f ? up : right);
			return Quaternion.AngleAxis(maxRadiansDelta * Mathf.Rad2Deg, axis) * (current / mc) * m;
		}

		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			return SmoothDamp(current, target, ref currentVelocity, smoothTime, Mathf.Infinity, Time.deltaTime);
		}

		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
		{
			Vector3 r;
			r.x = Mathf.SmoothDamp(current.x, target.x, ref currentVelocity.x, smoothTime, maxSpeed, deltaTime);
			r.y = Mathf.SmoothDamp(current.y, target.y, ref currentVelocity.y, smoothTime, maxSpeed, deltaTime);
			r.z = Mathf.SmoothDamp(current.z, target.z, ref currentVelocity.z, smoothTime, maxSpeed, deltaTime);
			return r;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 lhs, Vector3 rhs) { return (lhs - rhs).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 lhs, Vector3 rhs) { return !(lhs == rhs); }

		public override bool Equals(object other)
		{
			if (!(other is Vector3))
				return false;
			Vector3 v = (Vector3)other;
			return x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
		}

		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}
}
