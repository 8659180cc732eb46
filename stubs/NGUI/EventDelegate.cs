// Stand-in for NGUI's EventDelegate (library not available): a callback given either as a delegate or as a
// script and the name of its method (called by reflection, at any access level, as the engine calls messages);
// an inspector field (a scene file) makes a blank one and sets the script and method name.
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

	public EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		return mTarget != null && Messages.Call(mTarget, mMethodName);
	}
}
