// Stand-in for iTween (Bob Berkebile / pixelplacement), the tweening package: only what the scripts call.
// A tween is an iTween component added to the target GameObject. Each frame it advances by Time.deltaTime (by real
// time with "ignoretimescale"); after its delay it moves, scales, rotates or fades the target (or counts a value)
// along its ease type, loops if asked, and calls its callbacks (onstart, onupdate, oncomplete) by name on the
// target's scripts. Punch* and Shake* move the target and bring it back. MoveUpdate adds no component: called each
// frame, it moves the object itself, keeping it close behind a target that may be moving. Hash keys are
// case-insensitive.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeInBack, easeOutBack, easeOutExpo, easeOutElastic, easeInOutCirc, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	string type;        // move, scale, rotate, fade, value; moveadd, rotateadd, rotateby, punch*, shake* add "amount"
	string key;         // the Hash key holding the end value or the amount
	Hashtable args;
	string tweenName;
	float time, delay, elapsed, lastRealTime;
	bool isFrom, islocal, ignoreTimeScale, started, reverse;
	EaseType easeType;
	LoopType loopType;
	Space space;
	Vector3 from, to, current, added; // to is the amount for the relative tweens, added what they have added so far

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[((string)args[i]).ToLower()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "position", false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", "position", true); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "moveadd", "amount", false); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "scale", false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", "scale", true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "rotation", false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, "rotateadd", "amount", false); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotateby", "amount", false); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade", "alpha", false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, "fade", "alpha", true); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", "to", false); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, "punchposition", "amount", false); }
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, args, "punchrotation", "amount", false); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, "punchscale", "amount", false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shakeposition", "amount", false); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shakerotation", "amount", false); }

	// Meant to be called every frame with a target that may move: closes the gap exponentially at 13/time² per second,
	// so a still target is all but reached in time²/4, and a target moving at v is trailed by about v * time² / 13 (the
	// camera, 1.3 s: some 4 m behind its aim 5.5 m ahead of a car at 30 m/s; a dragonfly, 3 s, aiming
	// some 5 m ahead of itself each frame, drifts at about 7 m/s).
	public static void MoveUpdate(GameObject target, Vector3 position, float time) { MoveUpdate(target, Hash("position", position, "time", time)); }
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		float time = Number(args, "time", 1f);
		float step = 1f - (float)Math.Exp(-13f * Time.deltaTime / (time * time));
		target.transform.position = position + (Values(args, position, "position") - position) * step;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Dispose();
	}

	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			if (tween.tweenName == name)
				tween.Dispose();
	}

	static void Launch(GameObject target, Hashtable args, string type, string key, bool isFrom)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.key = key;
		tween.args = args;
		tween.isFrom = isFrom;
		tween.tweenName = args["name"] as string;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.islocal = true.Equals(args["islocal"]);
		tween.ignoreTimeScale = true.Equals(args["ignoretimescale"]);
		tween.easeType = args.Contains("easetype") ? (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString(), true) : EaseType.easeOutExpo;
		tween.loopType = args.Contains("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString(), true) : LoopType.none;
		tween.space = args.Contains("space") ? (Space)args["space"] : type == "shakeposition" ? Space.World : Space.Self;
		tween.lastRealTime = Time.realtimeSinceStartup;
		if (isFrom)
		{
			// a From tween jumps to the given values at once and goes back to where the target was
			tween.to = tween.Get();
			tween.Set(Values(args, tween.to, key));
		}
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		elapsed += ignoreTimeScale ? now - lastRealTime : Time.deltaTime;
		lastRealTime = now;
		if (elapsed < delay)
			return;
		if (!started)
		{
			started = true;
			Begin();
			Callback("onstart", args["onstartparams"]);
		}
		float percentage = time > 0f ? (elapsed - delay) / time : 1f;
		if (percentage >= 1f && loopType != LoopType.none)
		{
			Apply(reverse ? 0f : 1f);
			elapsed = delay;
			if (loopType == LoopType.pingPong)
				reverse = !reverse;
			return;
		}
		percentage = Math.Min(percentage, 1f);
		Apply(reverse ? 1f - percentage : percentage);
		Callback("onupdate", type == "value" ? current.x : args["onupdateparams"]);
		if (percentage >= 1f)
		{
			Callback("oncomplete", args["oncompleteparams"]);
			Dispose();
		}
	}

	void Begin()
	{
		if (key == "amount")
		{
			to = Values(args, Vector3.zero, key) * (type == "rotateby" ? 360f : 1f);
			return;
		}
		from = type == "value" ? new Vector3(Number(args, "from", 0f), 0f, 0f) : Get();
		if (!isFrom)
			to = Values(args, from, key);
		if (type == "rotate")
			to = from + new Vector3(Shortest(to.x - from.x), Shortest(to.y - from.y), Shortest(to.z - from.z));
	}

	void Apply(float percentage)
	{
		if (key != "amount")
		{
			current = from + (to - from) * Ease(easeType, percentage);
			Set(current);
			return;
		}
		Vector3 offset;
		if (type.StartsWith("punch"))
			offset = to * (float)(Math.Sin(percentage * Math.PI * 3) * (1 - percentage));
		else if (type.StartsWith("shake"))
			offset = new Vector3(to.x * UnityEngine.Random.Range(-1f, 1f), to.y * UnityEngine.Random.Range(-1f, 1f), to.z * UnityEngine.Random.Range(-1f, 1f)) * (1 - percentage);
		else
			offset = to * Ease(easeType, percentage);
		Vector3 delta = offset - added;
		added = offset;
		if (type == "punchscale")
			transform.localScale = transform.localScale + delta;
		else if (type.StartsWith("rotate") || type.EndsWith("rotation"))
			transform.Rotate(delta.x, delta.y, delta.z);
		else
			transform.Translate(delta.x, delta.y, delta.z, space);
	}

	Vector3 Get()
	{
		if (type == "move")
			return islocal ? transform.localPosition : transform.position;
		if (type == "scale")
			return transform.localScale;
		if (type == "rotate")
			return (islocal ? transform.localRotation : transform.rotation).eulerAngles;
		Renderer shown = GetComponentInChildren<Renderer>();
		return new Vector3(shown ? shown.material.color.a : 1f, 0f, 0f);
	}

	void Set(Vector3 value)
	{
		if (type == "move" && islocal)
			transform.localPosition = value;
		else if (type == "move")
			transform.position = value;
		else if (type == "scale")
			transform.localScale = value;
		else if (type == "rotate" && islocal)
			transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
		else if (type == "rotate")
			transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
		else if (type == "fade")
			foreach (Renderer shown in gameObject.GetComponentsInChildren<Renderer>())
			{
				Color color = shown.material.color;
				color.a = value.x;
				shown.material.color = color;
			}
	}

	// The value under key (a Vector3, or a number for alpha and to), then the single axes x, y, z given.
	static Vector3 Values(Hashtable args, Vector3 value, string key)
	{
		if (args[key] is Vector3)
			value = (Vector3)args[key];
		else if (args.Contains(key))
			value.x = Convert.ToSingle(args[key]);
		value.x = Number(args, "x", value.x);
		value.y = Number(args, "y", value.y);
		value.z = Number(args, "z", value.z);
		return value;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// Calls the callback's method by name on its target (the tweened object unless "<callback>target" says another);
	// a missing method is ignored.
	void Callback(string callback, object value)
	{
		if (!args.Contains(callback))
			return;
		GameObject target = args.Contains(callback + "target") ? (GameObject)args[callback + "target"] : gameObject;
		target.SendMessage((string)args[callback], value, SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		enabled = false;
		Destroy(this);
	}

	static float Shortest(float angle)
	{
		angle %= 360f;
		return angle > 180f ? angle - 360f : angle < -180f ? angle + 360f : angle;
	}

	static float Ease(EaseType ease, float t)
	{
		const double back = 1.70158;
		switch (ease)
		{
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeInBack: return (float)(t * t * ((back + 1) * t - back));
			case EaseType.easeOutBack: return (float)((t - 1) * (t - 1) * ((back + 1) * (t - 1) + back) + 1);
			case EaseType.easeOutExpo: return t >= 1f ? 1f : (float)(1 - Math.Pow(2, -10 * t));
			case EaseType.easeOutElastic:
				return t <= 0f || t >= 1f ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
			case EaseType.easeInOutCirc:
				return t < 0.5f ? (float)((1 - Math.Sqrt(1 - 4 * t * t)) / 2) : (float)((Math.Sqrt(1 - Math.Pow(2 - 2 * t, 2)) + 1) / 2);
			case EaseType.easeInOutElastic:
				if (t <= 0f || t >= 1f)
					return t;
				double wave = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5);
				return t < 0.5f ? (float)(-Math.Pow(2, 20 * t - 10) * wave / 2) : (float)(Math.Pow(2, -20 * t + 10) * wave / 2 + 1);
			default: return t;
		}
	}
}
