// Stand-in for iTween (outside code that can't be had here): a small working replacement of the
// calls the game makes. MoveTo, ScaleTo and PunchPosition add a tween component to the object that
// moves its transform over the given time in the player loop, then sends "oncomplete" to it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInCubic, easeOutExpo, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Punch }
	Kind kind;
	Vector3 from, to;
	float time = 1f, delay, elapsed;
	bool ignoreTimeScale;
	EaseType ease = EaseType.easeOutExpo;
	string onComplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// An odd last argument is dropped here. The real iTween.Hash logs an error for an odd
		// count and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) Destroy(t);
	}

	static float F(object o) { return System.Convert.ToSingle(o); }

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		Transform tr = target.transform;
		t.from = kind == Kind.Scale ? tr.localScale : tr.position;
		Vector3 to = kind == Kind.Punch ? Vector3.zero : t.from;
		if (args.ContainsKey("position")) to = args["position"] is Transform ? ((Transform)args["position"]).position : (Vector3)args["position"];
		if (args.ContainsKey("scale")) to = (Vector3)args["scale"];
		if (args.ContainsKey("x")) to.x = F(args["x"]);
		if (args.ContainsKey("y")) to.y = F(args["y"]);
		if (args.ContainsKey("z")) to.z = F(args["z"]);
		t.to = to;
		if (args.ContainsKey("time")) t.time = F(args["time"]);
		if (args.ContainsKey("delay")) t.delay = F(args["delay"]);
		if (args.ContainsKey("easetype")) t.ease = (EaseType)args["easetype"];
		t.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		t.onComplete = args.ContainsKey("oncomplete") ? (string)args["oncomplete"] : null;
		Engine.Record("iTween." + kind + " " + target.name + " to " + to + " in " + t.time + "s");
	}

	static float Ease(EaseType e, float t)
	{
		switch (e)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutQuad: return -t * (t - 2f);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			default: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		}
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Engine.FrameTime : Time.deltaTime;
		if (delay > 0f) { delay -= dt; return; }
		elapsed += dt;
		float p = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		Transform tr = transform;
		if (kind == Kind.Move) tr.position = from + (to - from) * Ease(ease, p);
		else if (kind == Kind.Scale) tr.localScale = from + (to - from) * Ease(ease, p);
		else tr.position = from + to * (Mathf.Sin(p * Mathf.PI * 4f) * (1f - p));
		if (p < 1f) return;
		if (kind == Kind.Punch) tr.position = from;
		Destroy(this);
		// The message always goes to the tweened object with no argument. The real iTween honours
		// oncompletetarget and oncompleteparams, which this stub ignores.
		if (onComplete != null) gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
	}
}
