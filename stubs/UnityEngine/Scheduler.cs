// Part of the UnityEngine stand-in (engine not available): runs coroutines and Invoke timers for MonoBehaviours.
// A coroutine runs at once up to its first yield, then resumes in the frame phase its yield asks for: next frame
// (null or any other value), simulated time (WaitForSeconds), after FixedUpdate, at the end of the frame, or when
// a WWW or AsyncOperation is done, or at once when the Coroutine or nested IEnumerator it waits for ends. Coroutines stop when their object goes inactive
// or is destroyed; an exception ends the coroutine and is logged.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal enum FramePhase
	{
		Update,
		Fixed,
		EndOfFrame
	}

	internal static class Scheduler
	{
		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string methodName;
			public float due;
			public int addedFrame;
		}

		// simulated time is summed in floats: a wait due "now" must not slip a frame by rounding
		internal const float Epsilon = 1e-4f;

		static List<Coroutine> running = new List<Coroutine>();
		static List<InvokeEntry> invokes = new List<InvokeEntry>();

		internal static void Reset()
		{
			running.Clear();
			invokes.Clear();
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(owner, routine, methodName);
			if (owner.isDestroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			running.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				running.Remove(c);
				foreach (Coroutine waiting in running.ToArray())
					if (waiting.waitFor == c && !waiting.done)
						Advance(waiting);
				return;
			}
			object y = c.routine.Current;
			c.resumeFrame = Time.frameCount + 1;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null)
				c.resumeTime = Time.time + w.seconds;
			IEnumerator nested = y as IEnumerator;
			c.waitFor = nested != null ? Start(c.owner, nested, null) : y;
		}

		static bool Ready(Coroutine c, FramePhase phase)
		{
			object w = c.waitFor;
			if (w is WaitForFixedUpdate)
				return phase == FramePhase.Fixed;
			if (w is WaitForEndOfFrame)
				return phase == FramePhase.EndOfFrame;
			if (phase != FramePhase.Update)
				return false;
			if (w is Coroutine)
				return ((Coroutine)w).done;
			if (w is WWW)
				return ((WWW)w).isDone;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			if (Time.frameCount < c.resumeFrame)
				return false;
			return !(w is WaitForSeconds) || Time.time >= c.resumeTime - Epsilon;
		}

		internal static void Run(FramePhase phase)
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.done)
					continue;
				if (c.owner.isDestroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
					running.Remove(c);
				}
				else if (Ready(c, phase))
					Advance(c);
			}
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in running.ToArray())
				if (c.owner == (object)owner && match(c))
				{
					c.done = true;
					running.Remove(c);
				}
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time)
		{
			invokes.Add(new InvokeEntry { owner = owner, methodName = methodName, due = Time.time + time, addedFrame = Time.frameCount });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			invokes.RemoveAll(e => e.owner == (object)owner && (methodName == null || e.methodName == methodName));
		}

		internal static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e))
					continue;
				if (e.owner.isDestroyed)
				{
					invokes.Remove(e);
					continue;
				}
				if (Time.frameCount <= e.addedFrame || Time.time < e.due - Epsilon)
					continue;
				invokes.Remove(e);
				if (!Messages.Call(e.owner, e.methodName))
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.methodName + " couldn't be called.");
			}
		}
	}
}
