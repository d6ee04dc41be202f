// A small working replacement for iTween: MoveTo, ScaleTo and RotateTo take an object's position,
// scale or rotation to the x, y and z given (the others stay), in local space when islocal is set,
// evenly over `time` seconds of game time (1 s when left out). A new tween of the same kind on the
// same object takes over from the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	bool local;
	Vector3 from, to;
	float elapsed, duration;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = null;
		foreach (Component c in target.components) if (c is iTween && ((iTween)c).kind == kind) tween = (iTween)c;
		if (tween == null) tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.from = tween.Value();
		tween.to = new Vector3(Axis(args, "x", tween.from.x), Axis(args, "y", tween.from.y), Axis(args, "z", tween.from.z));
		if (kind == "rotate")
			tween.to = tween.from + new Vector3(Turn(tween.from.x, tween.to.x), Turn(tween.from.y, tween.to.y), Turn(tween.from.z, tween.to.z));
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.elapsed = 0;
		tween.enabled = true;
	}

	static float Axis(Hashtable args, string key, float current) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current; }

	// The shorter way round from one angle to another.
	static float Turn(float from, float to) { return ((to - from) % 360 + 540) % 360 - 180; }

	Vector3 Value()
	{
		if (kind == "scale") return transform.localScale;
		if (kind == "rotate") return local ? transform.localEulerAngles : transform.eulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Mathf.Min(1, elapsed / duration);
		Vector3 v = from + (to - from) * t;
		if (kind == "scale") transform.localScale = v;
		else if (kind == "rotate" && local) transform.localEulerAngles = v;
		else if (kind == "rotate") transform.eulerAngles = v;
		else if (local) transform.localPosition = v;
		else transform.position = v;
		if (t >= 1) enabled = false;
	}
}
