// Stand-in for UnityEngine.MonoBehaviour (engine not available): a script component. Its messages (Awake, OnEnable,
// Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy) are found by reflection at any access level and run
// by EngineLoop; coroutines and Invoke timers are kept by the Scheduler.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Scheduler.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = Messages.CallByName(this, methodName, value);
			IEnumerator routine = result as IEnumerator;
			return routine == null ? null : Scheduler.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Scheduler.Stop(this, c => c.methodName == methodName);
		}

		public void StopAllCoroutines()
		{
			Scheduler.Stop(this, c => true);
		}

		public void Invoke(string methodName, float time)
		{
			Scheduler.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Scheduler.CancelInvoke(this, methodName);
		}
	}
}
