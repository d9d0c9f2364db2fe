// Replacement for the iTween tween plug-in, written from its callers in src/: Hash, MoveTo, FadeTo (a GUITexture's
// alpha) and ScaleTo, tweening over "time" after "delay" with the ease, then sending "onComplete" to "onCompleteTarget".
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutExpo, linear, spring, easeOutBack }

	// a newer tween of the same kind on the same object replaces the older one when it begins
	static List<iTween> running = new List<iTween>();

	string kind;
	Hashtable args;
	float time, delay, elapsed;
	EaseType ease;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>
	/// Only the keys time, delay, easeType, alpha, x, y, z, onComplete and onCompleteTarget are
	/// read; the real iTween also honours keys such as speed, looptype and oncompleteparams, which
	/// this stub ignores.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
		tween.ease = args.Contains("easeType") ? (EaseType)args["easeType"] : EaseType.easeOutExpo;
	}

	static float Number(Hashtable args, string key, float fallback) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Current() {
		if (kind == "move") return transform.position;
		if (kind == "scale") return transform.localScale;
		return new Vector3(guiTexture.color.a, 0, 0);
	}

	void Apply(Vector3 value) {
		if (kind == "move") transform.position = value;
		else if (kind == "scale") transform.localScale = value;
		else {
			Color col = guiTexture.color;
			col.a = value.x;
			guiTexture.color = col;
		}
	}

	void Begin() {
		begun = true;
		foreach (iTween other in running.ToArray()) {
			if (other == null || (other.gameObject == gameObject && other.kind == kind)) {
				running.Remove(other);
				Destroy(other);
			}
		}
		running.Add(this);
		from = Current();
		if (kind == "fade")
			to = new Vector3(Number(args, "alpha", 0), 0, 0);
		else
			to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
	}

	float Ease(float t) {
		switch (ease) {
			case EaseType.linear: return t;
			case EaseType.spring: return 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Exp(-6 * t));
			case EaseType.easeOutBack: float u = t - 1; return 1 + u * u * (2.70158f * u + 1.70158f);
			default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		}
	}

	void Update() {
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		if (!begun)
			Begin();
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		Apply(from + (to - from) * Ease(t));
		if (t < 1)
			return;
		running.Remove(this);
		Destroy(this);
		if (args.Contains("onComplete")) {
			GameObject target = args.Contains("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : gameObject;
			target.SendMessage((string)args["onComplete"], null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
