// Stand-in for NGUI's EventDelegate (library not available): a callback given either as a delegate or as a
// script and the name of its method (called by reflection, at any access level, as the engine calls messages),
// as an inspector field (a scene file) gives it; serializable, so that Instantiate points a copied prefab's
// callback at the copy's script.
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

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
