// Stand-in for the iTween library (library not available): MoveTo/MoveFrom/RotateTo/ScaleFrom add an iTween
// component to the target that moves its world position, euler angles or local scale over engine time (arguments
// "position"/"rotation" or "x"/"y"/"z", "time", "delay", "easetype", "looptype", "oncomplete"; names in any case).
// A new tween of the same kind replaces a running one. At the end the component removes itself and "oncomplete"
// is sent to the target by SendMessage; a pingPong tween turns round forever.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutQuad,
		easeOutExpo,
		easeInOutBack,
	}

	public enum LoopType
	{
		none,
		pingPong,
	}

	enum Kind
	{
		Move,
		Rotate,
		Scale,
	}

	Kind kind;
	Dictionary<string, object> args;
	bool isFrom;
	bool begun;
	bool done;
	float elapsed;
	float runTime;
	float delay;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	Vector3 start;
	Vector3 end;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args, false);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args, true);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Rotate, args, false);
	}

	public static void ScaleFrom(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Kind.Scale, Hash("scale", amount, "time", time), true);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args, bool isFrom)
	{
		foreach (iTween old in target.GetComponents<iTween>())
		{
			if (old.kind == kind && !old.done)
			{
				old.done = true;
				Destroy(old);
			}
		}
		iTween tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.isFrom = isFrom;
		tw.args = new Dictionary<string, object>();
		foreach (DictionaryEntry e in args)
			tw.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		tw.runTime = tw.args.ContainsKey("time") ? Convert.ToSingle(tw.args["time"]) : 1f;
		tw.delay = tw.args.ContainsKey("delay") ? Convert.ToSingle(tw.args["delay"]) : 0f;
		if (tw.args.ContainsKey("easetype"))
			tw.ease = (EaseType)Enum.Parse(typeof(EaseType), tw.args["easetype"].ToString(), true);
		if (tw.args.ContainsKey("looptype"))
			tw.loop = (LoopType)Enum.Parse(typeof(LoopType), tw.args["looptype"].ToString(), true);
		if (isFrom)
			tw.Begin();
	}

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Move)
				return transform.position;
			if (kind == Kind.Rotate)
				return transform.eulerAngles;
			return transform.localScale;
		}
		set
		{
			if (kind == Kind.Move)
				transform.position = value;
			else if (kind == Kind.Rotate)
				transform.eulerAngles = value;
			else
				transform.localScale = value;
		}
	}

	// The target: the whole vector argument, or the current value with the given x/y/z replaced.
	void Begin()
	{
		begun = true;
		Vector3 now = Current;
		string whole = kind == Kind.Move ? "position" : kind == Kind.Rotate ? "rotation" : "scale";
		Vector3 target = now;
		if (args.ContainsKey(whole))
			target = (Vector3)args[whole];
		if (args.ContainsKey("x"))
			target.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y"))
			target.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z"))
			target.z = Convert.ToSingle(args["z"]);
		start = isFrom ? target : now;
		end = isFrom ? now : target;
		if (kind == Kind.Rotate)
		{
			end.x = start.x + Mathf.DeltaAngle(start.x, end.x);
			end.y = start.y + Mathf.DeltaAngle(start.y, end.y);
			end.z = start.z + Mathf.DeltaAngle(start.z, end.z);
		}
		Current = start;
	}

	void Update()
	{
		if (done)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun)
			Begin();
		float t = runTime > 0f ? Mathf.Clamp01((elapsed - delay) / runTime) : 1f;
		float f = Ease(t);
		Current = start + (end - start) * f;
		if (t < 1f)
			return;
		if (loop == LoopType.pingPong)
		{
			Vector3 s = start;
			start = end;
			end = s;
			elapsed = delay;
			return;
		}
		done = true;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			gameObject.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
	}

	float Ease(float t)
	{
		switch (ease)
		{
		case EaseType.easeInOutQuad:
			return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		case EaseType.easeInOutBack:
			const float s = 1.70158f * 1.525f;
			if (t < 0.5f)
				return 2f * t * t * ((s + 1f) * 2f * t - s);
			float u = 2f * t - 2f;
			return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
		default:
			return t;
		}
	}
}
