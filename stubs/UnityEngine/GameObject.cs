// Stand-in for UnityEngine.GameObject (engine not available): a named node holding components, always with a
// Transform. Keeps active state (activeSelf/activeInHierarchy with OnEnable/OnDisable and Awake on first activation),
// tag and layer; finds components by type or name; sends messages by reflection; finds objects by path or tag.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		Transform transformComponent;

		/// <summary>
		/// Any string is kept as the tag here, while Unity reports an error for a tag that is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		// inScene false: a prefab-like object outside the scene, with no messages and not found by Find (see Resources).
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transformComponent = new Transform();
			AttachComponent(transformComponent);
			if (inScene)
				EngineLoop.Register(this);
		}

		internal GameObject(bool forClone)
		{
		}

		internal void AttachClone(List<Component> cloned)
		{
			components = cloned;
			transformComponent = (Transform)cloned[0];
		}

		public Transform transform
		{
			get { return transformComponent; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transformComponent.parent;
				return activeSelfFlag && !isDestroyed && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfFlag)
				return;
			List<KeyValuePair<GameObject, bool>> before = EngineLoop.CaptureActive(this);
			activeSelfFlag = value;
			EngineLoop.ApplyActiveChanges(before);
		}

		public bool CompareTag(string tag)
		{
			// A plain string comparison here, so an undefined tag simply gives false; Unity
			// reports an error for a tag that is not defined.
			return this.tag == tag;
		}

		void AttachComponent(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			AttachComponent(c);
			EngineLoop.ComponentAdded(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
					if (t != null && t.Name == className && typeof(Component).IsAssignableFrom(t))
						return AddComponent(t);
			}
			Debug.LogError("AddComponent: class '" + className + "' not found");
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.isDestroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.isDestroyed && c.GetType().Name == type)
					return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> result = new List<Component>();
			foreach (Component c in components)
				if (!c.isDestroyed && type.IsInstanceOfType(c))
					result.Add(c);
			return result.ToArray();
		}

		public T[] GetComponents<T>()
		{
			return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> result = new List<Component>();
			CollectInChildren(this, type, includeInactive, result);
			return result.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
		}

		static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> result)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			result.AddRange(go.GetComponents(type));
			foreach (Transform child in go.transform.children)
				CollectInChildren(child.gameObject, type, includeInactive, result);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string path = name.TrimStart('/');
			string first = path.Split('/')[0];
			string rest = path.Length > first.Length ? path.Substring(first.Length + 1) : null;
			foreach (GameObject go in EngineLoop.AllGameObjects())
			{
				if (!go.activeInHierarchy || go.name != first || (rooted && go.transform.parent != null))
					continue;
				if (rest == null)
					return go;
				Transform t = go.transform.Find(rest);
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in EngineLoop.AllGameObjects())
				if (go.activeInHierarchy && go.tag == tag)
					return go;
			// A tag that no active object carries gives null here, defined or not, whereas Unity
			// throws when the tag is not defined.
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}
}
