// Stand-in for the iTween tweening library, which no registry serves: FadeTo and MoveTo only. Each tween
// is a component on its target that waits out "delay", eases over "time" and then removes itself.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Update interpolates from the alpha or position it captures on the first frame past the delay.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { spring, easeOutExpo, easeInOutExpo }

	private string kind;
	private Hashtable args;
	private float elapsed, fromAlpha;
	private Vector3 fromPosition;
	private bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	/// <summary>A tween of the same kind replaces the running one, unless it asks for exactly the same thing.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween running = target.components.OfType<iTween>().FirstOrDefault(t => t.kind == kind);
		if (running != null)
		{
			if (args.Count == running.args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], running.args[k]))) return;
			target.components.Remove(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key) { return Convert.ToSingle(args[key]); }

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = args.ContainsKey("delay") ? Number("delay") : 0f;
		if (elapsed < delay) return;
		bool isLocal = Equals(args["isLocal"], true);
		if (!begun)
		{
			begun = true;
			fromAlpha = guiTexture != null ? guiTexture.color.a : 0f;
			fromPosition = isLocal ? transform.localPosition : transform.position;
		}
		// Without "time" this gives 0 and the tween ends at once; iTween defaults to one second.
		float time = Number("time");
		float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		// A missing or string "easetype" throws here; iTween accepts names and defaults to
		// easeOutExpo.
		float eased = Ease((EaseType)args["easetype"], t);
		if (kind == "fade")
		{
			guiTexture.color.a = fromAlpha + (Number("alpha") - fromAlpha) * eased;
		}
		else
		{
			Vector3 to = args.ContainsKey("position") ? (Vector3)args["position"] : fromPosition;
			if (args.ContainsKey("x")) to.x = Number("x");
			if (args.ContainsKey("y")) to.y = Number("y");
			Vector3 p = fromPosition + (to - fromPosition) * eased;
			if (isLocal) transform.localPosition = p; else transform.position = p;
		}
		if (t >= 1f) gameObject.components.Remove(this);
	}

	static float Ease(EaseType ease, float t)
	{
		if (t >= 1f) return 1f;
		if (ease == EaseType.spring) return 1f - (float)(Math.Cos(t * 4.5 * Math.PI) * Math.Exp(-6 * t));
		if (ease == EaseType.easeOutExpo) return 1f - (float)Math.Pow(2, -10 * t);
		return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : 1f - (float)Math.Pow(2, 10 - 20 * t) / 2f;
	}
}
