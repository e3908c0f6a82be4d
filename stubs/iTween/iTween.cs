// Stand-in for the iTween tweening add-on: Hash and the MoveTo, ScaleTo, ScaleFrom, RotateTo, FadeTo,
// FadeFrom, PunchScale, ShakePosition and ShakeScale calls the scripts make; each call adds an iTween
// component to the object that moves the value a little every frame and removes itself at the end.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeInExpo, easeInBounce }
	public enum LoopType { loop, pingPong }

	enum Kind { Move, Scale, Rotate, Fade, PunchScale, ShakePosition, ShakeScale }

	Kind kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	EaseType ease = EaseType.linear;
	LoopType? loopType;
	bool isLocal, started, stopped;
	Vector3 from, to; // value tweens: start and end; punch and shake: original value and amount
	Component[] faded; // fades: the renderers, text meshes and widgets, with their start and end alphas
	float[] fadeFrom, fadeTo;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, args, false); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, Kind.Scale, args, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Add(target, Kind.Scale, args, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, Kind.Rotate, args, false); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, Kind.Fade, args, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Add(target, Kind.Fade, args, true); }
	public static void PunchScale(GameObject target, Hashtable args) { Add(target, Kind.PunchScale, args, false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Add(target, Kind.ShakePosition, args, false); }
	public static void ShakeScale(GameObject target, Hashtable args) { Add(target, Kind.ShakeScale, args, false); }

	static float F(object o) { return Convert.ToSingle(o); }

	static T Named<T>(object o) where T : struct { return o is T ? (T)o : (T)Enum.Parse(typeof(T), o.ToString(), true); }

	// A new tween replaces the object's older one of the same kind; a From tween jumps to its start now.
	static void Add(GameObject target, Kind kind, Hashtable args, bool isFrom)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind && !old.stopped) { old.stopped = true; Destroy(old); }
		iTween tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.args = args;
		if (args.ContainsKey("time")) tw.time = F(args["time"]);
		if (args.ContainsKey("delay")) tw.delay = F(args["delay"]);
		if (args.ContainsKey("islocal")) tw.isLocal = Convert.ToBoolean(args["islocal"]);
		if (args["easetype"] != null) tw.ease = Named<EaseType>(args["easetype"]);
		if (args["looptype"] != null) tw.loopType = Named<LoopType>(args["looptype"]);
		if (!isFrom) return;
		tw.Capture();
		Vector3 v = tw.from; tw.from = tw.to; tw.to = v;
		float[] a = tw.fadeFrom; tw.fadeFrom = tw.fadeTo; tw.fadeTo = a;
		tw.started = true;
		tw.Apply(0);
	}

	// The given target: a Vector3 under vectorKey, then x, y and z each replacing one coordinate.
	Vector3 Target(string vectorKey, Vector3 v)
	{
		if (args[vectorKey] is Vector3) v = (Vector3)args[vectorKey];
		if (args.ContainsKey("x")) v.x = F(args["x"]);
		if (args.ContainsKey("y")) v.y = F(args["y"]);
		if (args.ContainsKey("z")) v.z = F(args["z"]);
		return v;
	}

	// Reads the current value as the start and works out the end.
	void Capture()
	{
		switch (kind)
		{
			case Kind.Fade:
				// "amount" wins over "alpha": the scripts pass both, and FadeFrom("alpha", 1, "amount", 0) fades in.
				faded = Renderers();
				object given = args.ContainsKey("amount") ? args["amount"] : args["alpha"];
				float alpha = given == null ? 0 : F(given);
				fadeFrom = Array.ConvertAll(faded, Alpha);
				fadeTo = Array.ConvertAll(faded, c => alpha);
				break;
			case Kind.PunchScale: case Kind.ShakePosition: case Kind.ShakeScale:
				from = Get();
				to = Target("amount", Vector3.zero);
				break;
			default:
				from = Get();
				to = Target(kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation", from);
				break;
		}
	}

	Component[] Renderers()
	{
		Component[] sprites = gameObject.GetComponentsInChildren<SpriteRenderer>();
		Component[] texts = gameObject.GetComponentsInChildren<TextMesh>();
		Component[] widgets = gameObject.GetComponentsInChildren<UIWidget>();
		Component[] all = new Component[sprites.Length + texts.Length + widgets.Length];
		sprites.CopyTo(all, 0);
		texts.CopyTo(all, sprites.Length);
		widgets.CopyTo(all, sprites.Length + texts.Length);
		return all;
	}

	static float Alpha(Component c)
	{
		if (c is SpriteRenderer s) return s.color.a;
		if (c is TextMesh t) return t.color.a;
		return ((UIWidget)c).color.a;
	}

	static void SetAlpha(Component c, float a)
	{
		if (c is SpriteRenderer s) { Color k = s.color; k.a = a; s.color = k; }
		else if (c is TextMesh t) { Color k = t.color; k.a = a; t.color = k; }
		else { UIWidget w = (UIWidget)c; Color k = w.color; k.a = a; w.color = k; }
	}

	static float Half(float degrees) { return degrees > 180 ? degrees - 360 : degrees; }

	// Rotations are read as euler angles in (-180, 180] and tweened to the literal target, so a
	// target of 360 or -7200 turns the object round that many degrees.
	Vector3 Get()
	{
		Transform t = transform;
		switch (kind)
		{
			case Kind.Move: case Kind.ShakePosition: return isLocal ? t.localPosition : t.position;
			case Kind.Rotate:
				Vector3 e = (isLocal ? t.localRotation : t.rotation).eulerAngles;
				return new Vector3(Half(e.x), Half(e.y), Half(e.z));
			default: return t.localScale;
		}
	}

	void Set(Vector3 v)
	{
		Transform t = transform;
		switch (kind)
		{
			case Kind.Move: case Kind.ShakePosition: if (isLocal) t.localPosition = v; else t.position = v; break;
			case Kind.Rotate: if (isLocal) t.localRotation = Quaternion.Euler(v); else t.rotation = Quaternion.Euler(v); break;
			default: t.localScale = v; break;
		}
	}

	// Sets the value for the fraction p (0 to 1) of the run.
	void Apply(float p)
	{
		switch (kind)
		{
			case Kind.Fade:
				float e = Ease(ease, p);
				for (int i = 0; i < faded.Length; i++) SetAlpha(faded[i], fadeFrom[i] + (fadeTo[i] - fadeFrom[i]) * e);
				break;
			case Kind.PunchScale:
				// Swings out by the amount, then back and forth ever less until it rests at the original.
				Set(from + to * (Mathf.Sin(p * Mathf.PI * 6) * (1 - p) * (1 - p)));
				break;
			case Kind.ShakePosition: case Kind.ShakeScale:
				Vector3 r = new Vector3(Random.Range(-1f, 1f) * to.x, Random.Range(-1f, 1f) * to.y, Random.Range(-1f, 1f) * to.z);
				Set(p >= 1 ? from : from + r * (1 - p));
				break;
			default:
				Set(from + (to - from) * Ease(ease, p));
				break;
		}
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) { started = true; Capture(); }
		float run = elapsed - delay;
		if (loopType == null)
		{
			if (time <= 0 || run >= time - 1e-4f) { Apply(1); stopped = true; Destroy(this); }
			else Apply(run / time);
		}
		else if (time <= 0) Apply(1);
		else if (loopType == LoopType.loop) Apply(run % time / time);
		else { float c = run % (2 * time) / time; Apply(c <= 1 ? c : 2 - c); }
	}

	// Robert Penner's easing equations, as fractions of the way from start (0) to end (1).
	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1);
			case EaseType.easeInExpo: return t <= 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
			case EaseType.easeInBounce: return 1 - OutBounce(1 - t);
			default: return t;
		}
	}

	static float OutBounce(float t)
	{
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
