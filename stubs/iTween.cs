// Stand-in for the iTween tweening library: MoveTo, ScaleTo, RotateTo and RotateBy with Hash
// arguments (position, scale, rotation, time, easetype). Each tween is a component on its object
// that moves, scales or turns it over game time; a new tween of the same kind replaces the old.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three of iTween's ease types exist here.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeOutBounce,
		easeInOutBounce
	}

	string kind;
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;
	EaseType ease;
	bool done;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		// Only the position key is read; iTween also takes x, y and z keys, which this stub
		// ignores, so such a call starts no tween here.
		if (args.ContainsKey("position"))
			Launch(target, "move", target.transform.position, (Vector3)args["position"], args);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, "move", target.transform.position, position, Hash("time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		if (args.ContainsKey("scale"))
			Launch(target, "scale", target.transform.localScale, (Vector3)args["scale"], args);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Launch(target, "scale", target.transform.localScale, scale, Hash("time", time));
	}

	/// <summary>Turns to the given angles the short way round.</summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		if (!args.ContainsKey("rotation"))
			return;
		Vector3 from = target.transform.eulerAngles;
		Vector3 to = (Vector3)args["rotation"];
		Launch(target, "rotate", from, new Vector3(from.x + Shortest(from.x, to.x), from.y + Shortest(from.y, to.y), from.z + Shortest(from.z, to.z)), args);
	}

	/// <summary>Turns by the given amount in full turns (1 = 360 degrees).</summary>
	public static void RotateBy(GameObject target, Vector3 amount, float time)
	{
		Vector3 from = target.transform.eulerAngles;
		Launch(target, "rotate", from, new Vector3(from.x + amount.x * 360, from.y + amount.y * 360, from.z + amount.z * 360), Hash("time", time));
	}

	static float Shortest(float from, float to)
	{
		float delta = (to - from) % 360;
		if (delta > 180)
			delta -= 360;
		if (delta < -180)
			delta += 360;
		return delta;
	}

	static void Launch(GameObject target, string kind, Vector3 from, Vector3 to, Hashtable args)
	{
		foreach (Component component in target.components)
		{
			if (component is iTween running && running.kind == kind && !running.done)
			{
				running.done = true;
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		// Without an easetype this stub eases linearly; iTween's default is easeOutExpo.
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		if (tween.duration <= 0)
			tween.Apply(1);
	}

	void Update()
	{
		if (done)
			return;
		elapsed += Time.deltaTime;
		Apply(duration > 0 ? Math.Min(1, elapsed / duration) : 1);
	}

	void Apply(float t)
	{
		float k = Ease(ease, t);
		Vector3 value = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
		if (kind == "move")
			transform.position = value;
		else if (kind == "scale")
			transform.localScale = value;
		else
			transform.eulerAngles = value;
		if (t >= 1)
		{
			done = true;
			Destroy(this);
		}
	}

	static float Ease(EaseType ease, float t)
	{
		if (ease == EaseType.easeOutBounce)
			return Bounce(t);
		if (ease == EaseType.easeInOutBounce)
			return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
		return t;
	}

	static float Bounce(float t)
	{
		if (t < 1 / 2.75f)
			return 7.5625f * t * t;
		if (t < 2 / 2.75f)
			return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f)
			return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
