// Stand-in for the iTween plug-in: MoveTo, ScaleTo, PunchRotation and PunchScale, with the keys the
// game passes (position, scale, amount, time, easetype, ignoretimescale, oncomplete,
// oncompletetarget). Each tween is a component on its object that runs over frames (applied after
// the scripts' Updates, so it shows over what they set), then sends oncomplete to its target and
// goes; a new tween of the same kind replaces the running one.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float duration, elapsed;
	Vector3 start, end, amount;
	Quaternion startRotation;
	bool stopped;

	/// <summary>Readies the object for tweens; nothing needs readying here.</summary>
	public static void Init(GameObject target) { }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, "punchrotation", args); }

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Launch(target, "punchscale", Hash("amount", amount, "time", time));
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.components.OfType<iTween>().Where(r => r.kind == kind && !r.stopped))
		{
			running.stopped = true;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1;
		Transform t = target.transform;
		tween.start = kind == "move" ? t.position : t.localScale;
		tween.startRotation = t.localRotation;
		string endKey = kind == "move" ? "position" : "scale";
		if (args.ContainsKey(endKey)) tween.end = (Vector3)args[endKey];
		if (args.ContainsKey("amount")) tween.amount = (Vector3)args["amount"];
	}

	void LateUpdate()
	{
		if (stopped) return;
		bool real = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		elapsed += real ? Host.realDeltaTime : Time.deltaTime;
		float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		// Punches shake around the start and settle back on it.
		float punch = Mathf.Sin(t * Mathf.PI * 5) * (1 - t);
		switch (kind)
		{
			case "move": transform.position = start + (end - start) * Ease(t); break;
			case "scale": transform.localScale = start + (end - start) * Ease(t); break;
			case "punchscale": transform.localScale = start + amount * punch; break;
			case "punchrotation": transform.localRotation = startRotation * Quaternion.Euler(amount * punch); break;
		}
		if (t < 1) return;
		stopped = true;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}

	float Ease(float t)
	{
		const float s = 1.70158f;
		switch (args.ContainsKey("easetype") ? (string)args["easetype"] : "linear")
		{
			case "easeInCubic": return t * t * t;
			case "easeInBack": return t * t * ((s + 1) * t - s);
			case "easeOutBack": t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case "easeInOutBack":
				const float s2 = s * 1.525f;
				t *= 2;
				if (t < 1) return t * t * ((s2 + 1) * t - s2) / 2;
				t -= 2;
				return (t * t * ((s2 + 1) * t + s2) + 2) / 2;
			default: return t;
		}
	}
}
