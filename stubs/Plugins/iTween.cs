// Stand-in for the iTween animation asset: only the calls the samples make (Hash, MoveTo,
// MoveBy, RotateBy). Each tween is an iTween component on the target that really moves or
// rotates its transform over time, with the hash's "x"/"y"/"z", "time", "delay", "easeType" and
// "loopType" ("none", "loop", "pingPong"); a new tween of the same kind replaces the running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Vector3 from, by;
	float duration = 1, delay, elapsed;
	string easeType = "easeOutExpo", loopType = "none";
	bool backwards;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Start(target, "move", position - target.transform.position, Hash("time", time));
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Start(target, "move", target.transform.rotation * Amount(args, 1), args);
	}

	// Amounts are in whole turns, as iTween's RotateBy takes them.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Start(target, "rotate", Amount(args, 360), args);
	}

	static Vector3 Amount(Hashtable args, float scale)
	{
		return new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)) * scale;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	static void Start(GameObject target, string kind, Vector3 by, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind) Destroy(running);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.by = by;
		t.from = kind == "move" ? target.transform.position : target.transform.localEulerAngles;
		t.duration = Mathf.Max(Number(args, "time", 1), 1e-4f);
		t.delay = Number(args, "delay", 0);
		if (args.ContainsKey("easeType")) t.easeType = (string)args["easeType"];
		if (args.ContainsKey("loopType")) t.loopType = (string)args["loopType"];
	}

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		elapsed += Time.deltaTime;
		float p = Mathf.Clamp01(elapsed / duration);
		Apply(Ease(backwards ? 1 - p : p));
		if (p < 1) return;
		if (loopType == "none") { Destroy(this); return; }
		elapsed = 0;
		if (loopType == "pingPong") backwards = !backwards;
		else Apply(0);
	}

	void Apply(float amount)
	{
		if (kind == "move") transform.position = from + by * amount;
		else transform.localEulerAngles = from + by * amount;
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case "linear": return t;
			case "easeInOutExpo":
				if (t <= 0 || t >= 1) return t;
				return t < 0.5f ? Mathf.Pow(2, 20 * t - 10) / 2 : (2 - Mathf.Pow(2, -20 * t + 10)) / 2;
			case "easeInOutBack":
				const float s = 1.70158f * 1.525f;
				return t < 0.5f ? (2 * t) * (2 * t) * ((s + 1) * 2 * t - s) / 2 : ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (t * 2 - 2) + s) + 2) / 2;
			default:
				return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
		}
	}
}
