// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode (engine not available): simulated input. Tests (or
// the host) set it with SetMousePosition, SetMouseButton and SetKey; there are no touches. A press or release is
// seen as "Down"/"Up" during the next frame EngineLoop runs.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		sealed class Button
		{
			public bool held;
			public int changedFrame = -1;
		}

		static Dictionary<string, Button> buttons = new Dictionary<string, Button>();

		public static Vector3 mousePosition { get; private set; }

		public static Touch[] touches
		{
			get { return new Touch[0]; }
		}

		public static void SetMousePosition(Vector3 position)
		{
			mousePosition = position;
		}

		public static void SetMouseButton(int button, bool held)
		{
			Set("mouse " + button, held);
		}

		public static void SetKey(KeyCode key, bool held)
		{
			Set(key.ToString().ToLowerInvariant(), held);
		}

		static void Set(string name, bool held)
		{
			Button b;
			if (!buttons.TryGetValue(name, out b))
				buttons[name] = b = new Button();
			if (b.held != held)
			{
				b.held = held;
				b.changedFrame = Time.frameCount + 1;
			}
		}

		static bool Held(string name)
		{
			Button b;
			return buttons.TryGetValue(name, out b) && b.held;
		}

		static bool Changed(string name, bool toHeld)
		{
			Button b;
			return buttons.TryGetValue(name, out b) && b.held == toHeld && b.changedFrame == Time.frameCount;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return Changed("mouse " + button, true);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return Changed("mouse " + button, false);
		}

		public static bool GetKey(string name)
		{
			return Held(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Changed(key.ToString().ToLowerInvariant(), true);
		}

		internal static void Reset()
		{
			buttons.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
