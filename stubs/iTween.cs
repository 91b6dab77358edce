// Stand-in for iTween, the tween library: each tween is a component on its object that moves,
// fades, or punches it frame by frame over its time and ends where the call says (a punch ends
// where it began). A new tween replaces the running one of the same kind; a punch while one of
// its kind runs is left out.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	float time, elapsed;
	Action<float> apply;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Vector3 from = target.transform.position;
		Add(target, "move", time, t => target.transform.position = from + (position - from) * (1 - (1 - t) * (1 - t)));
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Renderer renderer = target.GetComponent<Renderer>();
		float from = renderer.material.color.a, to = Convert.ToSingle(args["alpha"]);
		bool cubic = (args["easetype"] as string) == "easeincubic";
		Add(target, "fade", Convert.ToSingle(args["time"]), t => renderer.material.color.a = from + (to - from) * (cubic ? t * t * t : t));
	}

	public static void PunchRotation(GameObject target, Vector3 amount, float time)
	{
		Quaternion from = target.transform.rotation;
		Add(target, "punchrotation", time, t => target.transform.rotation = from * Quaternion.Euler(amount.x * Wobble(t), amount.y * Wobble(t), amount.z * Wobble(t)));
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Vector3 from = target.transform.localScale;
		Add(target, "punchscale", time, t => target.transform.localScale = from + amount * Wobble(t));
	}

	static float Wobble(float t) { return (float)Math.Sin(t * Math.PI * 4) * (1 - t); }

	static void Add(GameObject target, string kind, float time, Action<float> apply)
	{
		iTween running = target.components.OfType<iTween>().FirstOrDefault(x => x.kind == kind && !x.removed && x.dieAt > Time.time);
		if (running != null && kind.StartsWith("punch")) return;
		if (running != null) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = time;
		tween.apply = apply;
	}

	void Update()
	{
		if (dieAt <= Time.time) return;
		elapsed += Time.deltaTime;
		float t = Math.Min(1, elapsed / time);
		apply(t);
		if (t >= 1) Destroy(this);
	}
}
