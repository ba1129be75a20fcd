// Stand-in for the iTween tween library (Bob Berkebile): only Hash, ScaleTo, MoveTo, FadeTo, FadeFrom and the
// ease types the game uses. Each tween is an iTween component on its target, run by the engine's Update on scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType {
		linear,
		easeInCubic,
		easeOutQuint,
		easeOutExpo,
		easeOutElastic
	}

	// iTween's documented defaults when a key is not given.
	const float DefaultTime = 1f;
	const float DefaultDelay = 0f;
	const EaseType DefaultEase = EaseType.easeOutExpo;

	// Time sums of float frame lengths fall a hair short of round values (30 x 1/60 < 0.5);
	// this much is treated as "reached".
	const float TimeEpsilon = 1e-4f;

	enum Kind { ScaleTo, MoveTo, FadeTo, FadeFrom }

	Kind kind;
	float time;
	float delay;
	EaseType ease;
	string onComplete;
	GameObject onCompleteTarget;

	// Per axis (x, y, z) for ScaleTo / MoveTo; only the axes given are tweened.
	bool[] hasAxis = new bool[3];
	float[] startAxis = new float[3];
	float[] endAxis = new float[3];

	// Alpha for FadeTo / FadeFrom.
	bool hasAlpha;
	float startAlpha;
	float endAlpha;

	float delayElapsed;
	float elapsed;
	bool started;
	bool finished;

	/// <summary>Builds the argument table from name/value pairs.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		if (args == null) {
			return table;
		}
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>Tweens transform.localScale to "x"/"y"/"z" (axes not given keep their value).</summary>
	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.ScaleTo);
	}

	/// <summary>Tweens transform.position to "x"/"y"/"z" (axes not given keep their value).</summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.MoveTo);
	}

	/// <summary>Tweens the alpha of the object's GUITexture colour to "alpha" (or "a").</summary>
	public static void FadeTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.FadeTo);
	}

	/// <summary>Sets the GUITexture alpha to "alpha" (or "a") now and tweens it back to the alpha it had.</summary>
	public static void FadeFrom(GameObject target, Hashtable args) {
		Launch(target, args, Kind.FadeFrom);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind) {
		Dictionary<string, object> a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		if (args != null) {
			foreach (DictionaryEntry entry in args) {
				if (entry.Key != null) {
					a[entry.Key.ToString()] = entry.Value;
				}
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = Math.Max(0f, GetFloat(a, "time", DefaultTime));
		tween.delay = Math.Max(0f, GetFloat(a, "delay", DefaultDelay));
		tween.ease = GetEase(a);
		object name;
		tween.onComplete = a.TryGetValue("oncomplete", out name) && name != null ? name.ToString() : null;
		object completeTarget;
		tween.onCompleteTarget = a.TryGetValue("oncompletetarget", out completeTarget) && completeTarget is GameObject
			? (GameObject)completeTarget : target;

		if (kind == Kind.ScaleTo || kind == Kind.MoveTo) {
			string[] axes = { "x", "y", "z" };
			for (int i = 0; i < 3; i++) {
				object value;
				if (a.TryGetValue(axes[i], out value) && value != null) {
					tween.hasAxis[i] = true;
					tween.endAxis[i] = ToFloat(value);
				}
			}
		} else {
			object value;
			if ((a.TryGetValue("alpha", out value) || a.TryGetValue("a", out value)) && value != null) {
				tween.hasAlpha = true;
				tween.endAlpha = ToFloat(value);
			}
			if (kind == Kind.FadeFrom && tween.hasAlpha) {
				// From: the given alpha applies at once, and the tween later runs back to the current one.
				GUITexture texture = target.GetComponent<GUITexture>();
				if (texture != null) {
					float from = tween.endAlpha;
					tween.endAlpha = texture.color.a;
					tween.startAlpha = from;
					SetAlpha(texture, from);
				} else {
					tween.hasAlpha = false;
				}
			}
		}
	}

	void Update() {
		if (finished) {
			return;
		}
		float dt = Time.deltaTime;
		if (dt <= 0f) {
			return;
		}
		if (!started) {
			delayElapsed += dt;
			if (delayElapsed < delay - TimeEpsilon) {
				return;
			}
			// The part of this frame past the delay already counts for the tween.
			dt = Math.Max(0f, delayElapsed - delay);
			Begin();
		}
		elapsed += dt;
		if (time <= 0f || elapsed >= time - TimeEpsilon) {
			Complete();
			return;
		}
		Apply(Ease(ease, elapsed / time));
	}

	void Begin() {
		started = true;
		switch (kind) {
		case Kind.ScaleTo:
			Capture(transform.localScale);
			break;
		case Kind.MoveTo:
			Capture(transform.position);
			break;
		case Kind.FadeTo:
			GUITexture texture = GetComponent<GUITexture>();
			if (texture != null) {
				startAlpha = texture.color.a;
			} else {
				hasAlpha = false;
			}
			break;
		case Kind.FadeFrom:
			// startAlpha was set to the "from" value when the tween was made.
			if (GetComponent<GUITexture>() == null) {
				hasAlpha = false;
			}
			break;
		}
	}

	// Sets the tweened value at eased progress p (0 = start, 1 = end).
	void Apply(float p) {
		switch (kind) {
		case Kind.ScaleTo:
			transform.localScale = Blend(transform.localScale, p);
			break;
		case Kind.MoveTo:
			transform.position = Blend(transform.position, p);
			break;
		default:
			if (hasAlpha) {
				GUITexture texture = GetComponent<GUITexture>();
				if (texture != null) {
					SetAlpha(texture, startAlpha + (endAlpha - startAlpha) * p);
				}
			}
			break;
		}
	}

	void Capture(Vector3 v) {
		startAxis[0] = v.x;
		startAxis[1] = v.y;
		startAxis[2] = v.z;
	}

	// The current vector with each given axis moved to fraction p of the way from its start to its end.
	Vector3 Blend(Vector3 current, float p) {
		if (hasAxis[0]) {
			current.x = Lerp(0, p);
		}
		if (hasAxis[1]) {
			current.y = Lerp(1, p);
		}
		if (hasAxis[2]) {
			current.z = Lerp(2, p);
		}
		return current;
	}

	float Lerp(int axis, float p) {
		return p >= 1f ? endAxis[axis] : startAxis[axis] + (endAxis[axis] - startAxis[axis]) * p;
	}

	void Complete() {
		finished = true;
		// The end value exactly, not the eased formula at 1.
		switch (kind) {
		case Kind.ScaleTo:
			transform.localScale = Blend(transform.localScale, 1f);
			break;
		case Kind.MoveTo:
			transform.position = Blend(transform.position, 1f);
			break;
		default:
			if (hasAlpha) {
				GUITexture texture = GetComponent<GUITexture>();
				if (texture != null) {
					SetAlpha(texture, endAlpha);
				}
			}
			break;
		}
		if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null) {
			onCompleteTarget.SendMessage(onComplete);
		}
		Destroy(this);
	}

	static void SetAlpha(GUITexture texture, float alpha) {
		Color c = texture.color;
		c.a = alpha;
		texture.color = c;
	}

	// Standard (Penner) ease curves on t in [0, 1], as the fraction of the way from start to end.
	static float Ease(EaseType type, float t) {
		if (t <= 0f) {
			return 0f;
		}
		if (t >= 1f) {
			return 1f;
		}
		switch (type) {
		case EaseType.easeInCubic:
			return t * t * t;
		case EaseType.easeOutQuint: {
			float u = t - 1f;
			return u * u * u * u * u + 1f;
		}
		case EaseType.easeOutExpo:
			return 1f - (float)Math.Pow(2.0, -10.0 * t);
		case EaseType.easeOutElastic: {
			const double period = 0.3;
			const double shift = period / 4.0;
			return (float)(Math.Pow(2.0, -10.0 * t) * Math.Sin((t - shift) * (2.0 * Math.PI) / period) + 1.0);
		}
		default:
			return t;
		}
	}

	static float GetFloat(Dictionary<string, object> a, string key, float fallback) {
		object value;
		if (a.TryGetValue(key, out value) && value != null) {
			return ToFloat(value);
		}
		return fallback;
	}

	static float ToFloat(object value) {
		return Convert.ToSingle(value, CultureInfo.InvariantCulture);
	}

	static EaseType GetEase(Dictionary<string, object> a) {
		object value;
		if (!a.TryGetValue("easetype", out value) || value == null) {
			return DefaultEase;
		}
		if (value is EaseType) {
			return (EaseType)value;
		}
		string text = value.ToString();
		foreach (EaseType type in Enum.GetValues(typeof(EaseType))) {
			if (string.Equals(type.ToString(), text, StringComparison.OrdinalIgnoreCase)) {
				return type;
			}
		}
		return DefaultEase;
	}
}
