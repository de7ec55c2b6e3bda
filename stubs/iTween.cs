// Stand-in for the iTween tween plug-in: a small working replacement with only the calls that the
// scripts make. Each tween is a component of the object it moves, turns or scales, so it ends with
// the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, spring, easeOutSine, easeInOutQuart, easeOutElastic, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	char kind;
	Hashtable args;
	Vector3 from, to;
	float elapsed, delay, time;
	bool paused, begun;

	/// <summary>Key and value pairs; the keys are lower-cased.</summary>
	public static Hashtable Hash(params object[] pairs) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[((string)pairs[i]).ToLower()] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, 'm', args);

	public static void RotateTo(GameObject target, Hashtable args) => Add(target, 'r', args);

	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, 's', args);

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	public static void Pause(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) tween.paused = true;
	}

	public static void Resume(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) tween.paused = false;
	}

	static void Add(GameObject target, char kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = tween.Number("delay", 0);
	}

	float Number(string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

	Vector3 Value {
		get {
			if (kind == 'r') return transform.localRotation.eulerAngles;
			if (kind == 's') return transform.localScale;
			return args["islocal"] is true ? transform.localPosition : transform.position;
		}
		set {
			if (kind == 'r') transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (kind == 's') transform.localScale = value;
			else if (args["islocal"] is true) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update() {
		if (paused) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin();
		float run = (elapsed - delay) / time;
		LoopType loop = args["looptype"] is LoopType type ? type : LoopType.none;
		if (loop == LoopType.none && run >= 1) {
			Value = to;
			Destroy(this);
			if (args["oncomplete"] is string message && message != "")
				((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
			return;
		}
		int cycle = (int)run;
		float part = run - cycle;
		if (loop == LoopType.pingPong && cycle % 2 == 1) part = 1 - part;
		Value = from + (to - from) * Ease(part);
	}

	/// <summary>Axes that are not named keep their value; speed is units or degrees a second.</summary>
	void Begin() {
		begun = true;
		from = Value;
		to = args["position"] is Vector3 position ? position : from;
		to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
		Vector3 way = to - from;
		float distance = (float)Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
		time = args.ContainsKey("speed") ? distance / Number("speed", 1) : Number("time", 1);
	}

	float Ease(float t) {
		// With no easetype given, a tween runs linear here, while iTween's default ease type is
		// easeOutExpo.
		switch (args["easetype"] is EaseType type ? type : EaseType.linear) {
			case EaseType.spring: return 1 - (float)Math.Cos(2.5 * Math.PI * t) * (1 - t) * (1 - t);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInOutQuart: return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (1 - t) * (1 - t) * (1 - t) * (1 - t);
			case EaseType.easeOutElastic: return OutElastic(t);
			case EaseType.easeInOutElastic: return t < 0.5f ? (1 - OutElastic(1 - 2 * t)) / 2 : (1 + OutElastic(2 * t - 1)) / 2;
			default: return t;
		}
	}

	static float OutElastic(float t) => 1 - (float)(Math.Pow(2, -10 * t) * Math.Cos(6 * Math.PI * t));
}
