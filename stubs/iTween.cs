// Stand-in for the iTween plug-in: ScaleTo and FadeTo as linear tweens in scaled time, one component per tween.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float time, delay, elapsed, fromAlpha, toAlpha;
	bool started;
	Vector3 fromScale, toScale;
	Material mat;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ScaleTo(GameObject go, Vector3 scale, float time) => ScaleTo(go, Hash("scale", scale, "time", time));
	public static void ScaleTo(GameObject go, Hashtable args) => Launch(go, "scale", args);
	public static void FadeTo(GameObject go, Hashtable args) => Launch(go, "fade", args);

	public static void Stop(GameObject go)
	{
		foreach (iTween t in go.GetComponents<iTween>()) t.End();
	}

	static void Launch(GameObject go, string kind, Hashtable args)
	{
		foreach (iTween old in go.GetComponents<iTween>()) if (old.kind == kind) old.End();
		iTween t = go.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = t.Num("time", 1f);
		t.delay = t.Num("delay", 0f);
	}

	float Num(string key, float def) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : def;

	void End()
	{
		if (!enabled) return;
		enabled = false;
		Destroy(this);
	}

	protected void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) {
			started = true;
			fromScale = transform.localScale;
			toScale = args.ContainsKey("scale") ? (Vector3)args["scale"] : new Vector3(Num("x", fromScale.x), Num("y", fromScale.y), Num("z", fromScale.z));
			Renderer r = GetComponent<Renderer>();
			mat = r != null ? r.material : null;
			fromAlpha = mat != null ? mat.color.a : 1f;
			toAlpha = Num("alpha", 0f);
		}
		// Progress is linear here, while real iTween eases by default and reads easetype, which
		// this stub ignores.
		float f = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		if (kind == "scale") transform.localScale = Vector3.Lerp(fromScale, toScale, f);
		else if (mat != null) {
			Color c = mat.color;
			c.a = Mathf.Lerp(fromAlpha, toAlpha, f);
			mat.color = c;
		}
		if (f < 1f) return;
		End();
		// oncompleteparams is ignored, so the message always goes without an argument.
		if (args["oncomplete"] is string msg) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(msg);
	}
}
