// Part of the UnityEngine stand-in (engine not available): finds a script's message methods by name through
// reflection (any access level, most derived first) and calls them. A message returning IEnumerator is started as a
// coroutine, as the engine does; an exception thrown by a message is logged and swallowed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string, bool, Type), MethodInfo> cache = new Dictionary<(Type, string, bool, Type), MethodInfo>();

		// withArg: a one-parameter method is preferred (among overloads, one whose parameter takes argType), a
		// parameterless one accepted; otherwise parameterless only
		internal static MethodInfo Find(Type type, string name, bool withArg, Type argType = null)
		{
			(Type, string, bool, Type) key = (type, name, withArg, argType);
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo none = null, one = null;
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					int n = m.GetParameters().Length;
					if (n == 0 && none == null)
						none = m;
					else if (n == 1 && (one == null || argType != null && !Takes(one, argType) && Takes(m, argType)))
						one = m;
				}
				found = withArg ? (one ?? none) : none;
			}
			cache[key] = found;
			return found;
		}

		static bool Takes(MethodInfo m, Type argType)
		{
			return m.GetParameters()[0].ParameterType.IsAssignableFrom(argType);
		}

		static object Invoke(MonoBehaviour target, MethodInfo m, object value)
		{
			object[] args = null;
			ParameterInfo[] parameters = m.GetParameters();
			if (parameters.Length == 1)
			{
				Type p = parameters[0].ParameterType;
				args = new object[] { value == null && p.IsValueType ? Activator.CreateInstance(p) : value };
			}
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// Calls a message on one script; starts it as a coroutine if it returns IEnumerator.
		internal static bool Call(MonoBehaviour target, string name, object value = null, bool withArg = false)
		{
			MethodInfo m = Find(target.GetType(), name, withArg, value == null ? null : value.GetType());
			if (m == null)
				return false;
			IEnumerator routine = Invoke(target, m, value) as IEnumerator;
			if (routine != null && !target.isDestroyed)
				Scheduler.Start(target, routine, name);
			return true;
		}

		// Calls a method by name and hands back what it returned (StartCoroutine(string)).
		internal static object CallByName(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = Find(target.GetType(), name, value != null);
			if (m == null)
			{
				Debug.LogError("Method " + name + " not found on " + target.GetType().Name);
				return null;
			}
			return Invoke(target, m, value);
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy)
				return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.isDestroyed)
					received |= Call(mb, name, value, value != null);
			}
			return received;
		}
	}
}
