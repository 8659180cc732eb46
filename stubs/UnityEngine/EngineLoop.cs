// Part of the UnityEngine stand-in (engine not available): the frame loop that the engine would run, used by the
// host and the tests. Step() runs one frame: advance the simulated clock by frameTime (scaled by Time.timeScale),
// Start for new scripts, FixedUpdate steps (with WaitForFixedUpdate coroutines), Update, Invoke timers and
// coroutines, LateUpdate, WaitForEndOfFrame coroutines, due Destroy calls, then a requested level load. While HTTP
// requests are in flight a frame waits up to its real time for one to end, so simulated time does not race ahead
// of the network.
// It also keeps the registry of live objects and applies activation changes (Awake/OnEnable/OnDisable).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static float frameTime = 1f / 30f;

		static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static string pendingLevel;
		static AsyncOperation pendingOperation;
		static int pendingLevelFrame;
		static bool inFrame;

		public static bool QuitRequested { get; internal set; }

		public static void Step()
		{
			inFrame = true;
			Time.unscaledDeltaTime = frameTime;
			Time.unscaledTime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			StubNet.Pace(frameTime);

			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Runnable(mb) && !mb.started)
					CallStart(mb);

			float frameDelta = Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time + Scheduler.Epsilon)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				RunMessage("FixedUpdate");
				Scheduler.Run(FramePhase.Fixed);
			}
			Time.deltaTime = frameDelta;

			// A script that becomes runnable during this pass gets its Start at the next frame, before any Update.
			RunMessage("Update");
			Scheduler.RunInvokes();
			Scheduler.Run(FramePhase.Update);
			RunMessage("LateUpdate");
			Scheduler.Run(FramePhase.EndOfFrame);

			List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= Time.time + Scheduler.Epsilon);
			pendingDestroy.RemoveAll(p => p.Value <= Time.time + Scheduler.Epsilon);
			foreach (KeyValuePair<Object, float> p in due)
				DestroyNow(p.Key);
			if (pendingLevel != null)
			{
				if (Time.frameCount >= pendingLevelFrame)
					LoadLevelNow();
				else if (pendingOperation != null)
					pendingOperation.progress = 0.9f;
			}
			inFrame = false;
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !QuitRequested; i++)
				Step();
		}

		public static void RunFor(float seconds)
		{
			float end = Time.unscaledTime + seconds;
			while (Time.unscaledTime < end - Scheduler.Epsilon && !QuitRequested)
				Step();
		}

		// Runs frames until the condition holds (true) or maxSeconds of simulated time pass (false).
		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			float end = Time.unscaledTime + maxSeconds;
			while (!condition())
			{
				if (Time.unscaledTime >= end - Scheduler.Epsilon || QuitRequested)
					return false;
				Step();
			}
			return true;
		}

		// Forgets every object, timer and coroutine (no messages are sent), resets the clock and the scene state.
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.isDestroyed = true;
				foreach (Component c in go.components)
					c.isDestroyed = true;
			}
			// A prefab (kept across the reset) lets go of the scene objects built under it.
			foreach (GameObject go in objects)
				if ((object)go.transform.parentTransform != null && !go.transform.parentTransform.gameObject.isDestroyed)
					go.transform.parentTransform.children.Remove(go.transform);
			objects.Clear();
			behaviours.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			pendingOperation = null;
			inFrame = false;
			QuitRequested = false;
			Scheduler.Reset();
			Time.Reset();
			Application.Reset();
			Input.Reset();
		}

		static bool Runnable(MonoBehaviour mb)
		{
			return !mb.isDestroyed && mb.awoken && mb.enabled && mb.owner.activeInHierarchy;
		}

		static void CallStart(MonoBehaviour mb)
		{
			mb.started = true;
			Messages.Call(mb, "Start");
		}

		static void RunMessage(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Runnable(mb) && mb.started)
					Messages.Call(mb, message);
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static List<GameObject> AllGameObjects()
		{
			return new List<GameObject>(objects);
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			behaviours.Add(mb);
			if (mb.owner.activeInHierarchy)
				Activate(mb);
		}

		// Awake on first activation, then OnEnable if the script is enabled.
		static void Activate(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Messages.Call(mb, "Awake");
			}
			if (!mb.isDestroyed && mb.enabled && mb.owner.activeInHierarchy)
				Messages.Call(mb, "OnEnable");
		}

		internal static List<KeyValuePair<GameObject, bool>> CaptureActive(GameObject root)
		{
			List<KeyValuePair<GameObject, bool>> list = new List<KeyValuePair<GameObject, bool>>();
			Collect(root.transform, list);
			return list;
		}

		static void Collect(Transform t, List<KeyValuePair<GameObject, bool>> list)
		{
			list.Add(new KeyValuePair<GameObject, bool>(t.gameObject, t.gameObject.activeInHierarchy));
			foreach (Transform c in t.children)
				Collect(c, list);
		}

		internal static void ApplyActiveChanges(List<KeyValuePair<GameObject, bool>> before)
		{
			foreach (KeyValuePair<GameObject, bool> p in before)
			{
				GameObject go = p.Key;
				if (go.isDestroyed || go.activeInHierarchy == p.Value)
					continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.isDestroyed)
						continue;
					if (p.Value)
					{
						if (mb.awoken && mb.enabled)
							Messages.Call(mb, "OnDisable");
						Scheduler.Stop(mb, x => true);
					}
					else
						Activate(mb);
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float due)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, due));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.isDestroyed)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				List<KeyValuePair<GameObject, bool>> tree = CaptureActive(go);
				foreach (KeyValuePair<GameObject, bool> p in tree)
					foreach (Component c in p.Key.components.ToArray())
						if (p.Value)
							Disable(c);
				foreach (KeyValuePair<GameObject, bool> p in tree)
					foreach (Component c in p.Key.components.ToArray())
						Finish(c);
				Transform parent = go.transform.parentTransform;
				if ((object)parent != null)
					parent.children.RemoveAll(t => ReferenceEquals(t, go.transform));
				foreach (KeyValuePair<GameObject, bool> p in tree)
					p.Key.isDestroyed = true;
				objects.RemoveAll(o => o.isDestroyed);
			}
			else if (comp is Transform)
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (comp != null)
			{
				if (comp.owner.activeInHierarchy)
					Disable(comp);
				Finish(comp);
				comp.owner.components.RemoveAll(c => ReferenceEquals(c, comp));
			}
			else
				obj.isDestroyed = true;
		}

		static void Disable(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.isDestroyed && mb.awoken && mb.enabled)
				Messages.Call(mb, "OnDisable");
		}

		static void Finish(Component c)
		{
			if (c.isDestroyed)
				return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.awoken)
					Messages.Call(mb, "OnDestroy");
				Scheduler.Stop(mb, x => true);
				Scheduler.CancelInvoke(mb, null);
				behaviours.RemoveAll(b => ReferenceEquals(b, mb));
			}
			c.isDestroyed = true;
		}

		// Application.LoadLevel/LoadLevelAsync: within a frame the load happens at its end (async: the next
		// frame's end); outside a frame a plain LoadLevel happens at once.
		internal static void RequestLevel(string name, AsyncOperation operation)
		{
			pendingLevel = name;
			pendingOperation = operation;
			pendingLevelFrame = Time.frameCount + (operation != null ? 1 : 0);
			if (!inFrame && operation == null)
				LoadLevelNow();
		}

		static void LoadLevelNow()
		{
			string name = pendingLevel;
			AsyncOperation operation = pendingOperation;
			pendingLevel = null;
			pendingOperation = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.isDestroyed && go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			Application.loadedLevelName = name;
			if (Application.sceneLoader != null)
				Application.sceneLoader(name);
			if (operation != null)
			{
				operation.progress = 1f;
				operation.isDone = true;
			}
		}
	}
}
