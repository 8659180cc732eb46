// Stand-in for UnityEngine.Object (engine not available): base of every engine object. A destroyed object
// compares equal to null and converts to false; Instantiate deep-clones a GameObject hierarchy (see ObjectCloner);
// Destroy runs at the end of the frame (or after a delay) through EngineLoop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId;
		int instanceId = ++nextInstanceId;
		string objectName = "";
		internal bool isDestroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		internal Object CloneShallow()
		{
			Object copy = (Object)MemberwiseClone();
			copy.instanceId = ++nextInstanceId;
			return copy;
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && !(other is Object))
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.isDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return ObjectCloner.Clone(original, delegate(Transform t) { t.position = position; t.rotation = rotation; });
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)ObjectCloner.Clone(original, null);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
				EngineLoop.ScheduleDestroy(obj, Time.time + t);
		}

		public static void DestroyObject(Object obj, float t = 0f)
		{
			Destroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj))
				EngineLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go == null)
				return;
			// For a child object this walks up and marks the topmost ancestor, so the whole tree
			// survives a scene load; Unity instead logs a warning and ignores the call, as it only
			// honours root GameObjects or components on them.
			Transform t = go.transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in EngineLoop.AllGameObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					result.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						result.Add(c);
			}
			return result.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
		}
	}
}
