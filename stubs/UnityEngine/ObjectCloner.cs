// Part of the UnityEngine stand-in (engine not available): Object.Instantiate. A GameObject (or a component's
// GameObject) is cloned with its whole child hierarchy: every component is copied field by field (MemberwiseClone),
// arrays, lists and [Serializable] class objects in its fields are copied, and every reference to an object inside
// the cloned hierarchy is re-pointed to its copy. Then the scripts of the new hierarchy get Awake/OnEnable as on any
// activation. Other objects (materials, assets) get a plain memberwise copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class ObjectCloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly MethodInfo MemberwiseCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Clone(Object original, Action<Transform> place)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go == null && original is Component)
				go = ((Component)original).gameObject;
			if (go == null)
			{
				Object copy = original.CloneShallow();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(go, map);
			root.name = go.name + "(Clone)";
			foreach (object copy in new List<object>(map.Values))
				if (copy is Component)
					Repoint(copy, map);
			if (place != null)
				place(root.transform);
			List<KeyValuePair<GameObject, bool>> tree = EngineLoop.CaptureActive(root);
			foreach (KeyValuePair<GameObject, bool> p in tree)
				foreach (Component c in p.Key.components.ToArray())
					if (c is MonoBehaviour)
						EngineLoop.ComponentAdded(c);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(true);
			copy.name = source.name;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			List<Component> comps = new List<Component>();
			foreach (Component c in source.components)
			{
				if (c.isDestroyed)
					continue;
				Component cc = (Component)c.CloneShallow();
				cc.owner = copy;
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null)
				{
					mb.awoken = false;
					mb.started = false;
				}
				comps.Add(cc);
				map[c] = cc;
			}
			copy.AttachClone(comps);
			Transform t = copy.transform;
			t.parentTransform = null;
			t.children = new List<Transform>();
			EngineLoop.Register(copy);
			foreach (Transform child in source.transform.children)
			{
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.parentTransform = t;
				t.children.Add(cc.transform);
			}
			return copy;
		}

		// Re-points the fields of a copied component or [Serializable] object (fields declared below the engine's
		// own component classes, whose bookkeeping CopyTree sets).
		static void Repoint(object copy, Dictionary<object, object> map)
		{
			for (Type t = copy.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					object value = f.GetValue(copy);
					object mapped = CopyValue(value, map);
					if (!ReferenceEquals(mapped, value))
						f.SetValue(copy, mapped);
				}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			object mapped;
			if (value is Object)
				return map.TryGetValue(value, out mapped) ? mapped : value;
			Type type = value.GetType();
			Array array = value as Array;
			if (array != null && array.Rank == 1)
			{
				Array copy = (Array)array.Clone();
				if (type.GetElementType().IsValueType)
					return copy;
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(type))
			{
				if (map.TryGetValue(value, out mapped))
					return mapped;
				object copy = MemberwiseCloneMethod.Invoke(value, null);
				map[value] = copy;
				Repoint(copy, map);
				return copy;
			}
			return value;
		}
	}
}
