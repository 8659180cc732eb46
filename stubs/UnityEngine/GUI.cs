// Stand-in for the immediate-mode GUI (UnityEngine.GUI, GUIStyle, GUIStyleState, GUIContent, Event) and Gizmos
// (engine not available): nothing is drawn and no GUI input arrives; styles keep their values.
namespace UnityEngine
{
	public static class GUI
	{
		public static void Box(Rect position, GUIContent content, GUIStyle style)
		{
		}

		public static bool Button(Rect position, Texture image)
		{
			// Always false here, so code under a button never runs; in Unity this returns true on
			// the frame the button is clicked.
			return false;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIContent
	{
		public static GUIContent none = new GUIContent();
	}

	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseMove = 2,
		MouseDrag = 3,
		Layout = 8
	}

	public class Event
	{
		public static Event current = new Event();

		public EventType type = EventType.Layout;
		public Vector2 mousePosition;

		public bool isMouse
		{
			get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; }
		}
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect)
		{
		}
	}
}
