// Stand-in for UnityEngine.Camera (engine not available): nothing is drawn, but the screen/viewport/world
// conversions use real perspective or orthographic projection from the camera's transform and settings, over the
// whole screen. Camera.main is the first enabled camera on an active object tagged "MainCamera".
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static Camera mainCache;

		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				if (mainCache != null && mainCache.enabled && mainCache.gameObject.activeInHierarchy && mainCache.CompareTag("MainCamera"))
					return mainCache;
				mainCache = null;
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.CompareTag("MainCamera"))
						return mainCache = c;
				return null;
			}
		}

		public float aspect
		{
			// This is always the ratio of the whole screen, because the stub has no viewport rect;
			// in Unity, Camera.aspect follows the camera's own pixel rectangle.
			get { return (float)Screen.width / Screen.height; }
		}

		float HalfHeightAt(float distance)
		{
			if (orthographic)
				return orthographicSize;
			return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeightAt(local.z);
			float hw = hh * aspect;
			return new Vector3(0.5f + 0.5f * local.x / hw, 0.5f + 0.5f * local.y / hh, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float hh = HalfHeightAt(position.z);
			float hw = hh * aspect;
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
			return new Ray(near, far - near);
		}
	}
}
