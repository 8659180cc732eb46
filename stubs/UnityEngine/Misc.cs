// Stand-in for small engine types (engine not available): Space, Resolution, SleepTimeout, UnityException, and the
// inspector attributes the scripts carry (HideInInspector, RequireComponent, ExecuteInEditMode), which do nothing here.
using System;

namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public class UnityException : Exception
	{
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
