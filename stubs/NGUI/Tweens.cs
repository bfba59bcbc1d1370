// Stand-in for NGUI's tweeners (TweenScale, TweenPosition, TweenRotation, TweenColor) and UIButtonColor: linear, in scaled time.
using UnityEngine;

public abstract class UITweener<T, V> : MonoBehaviour where T : UITweener<T, V>
{
	public float duration = 1f, factor;
	public V from, to;

	public abstract V value { get; set; }
	protected abstract V Lerp(float f);

	protected static T Tween(GameObject go, float duration, V to)
	{
		T tw = go.GetComponent<T>();
		if (tw == null) tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.from = tw.value;
		tw.to = to;
		tw.factor = 0f;
		tw.enabled = true;
		if (duration <= 0f) tw.Sample(1f);
		return tw;
	}

	void Sample(float f)
	{
		factor = f;
		value = Lerp(f);
		if (f >= 1f) enabled = false;
	}

	/// <summary>
	/// Unlike NGUI's tweener, there is no delay, easing curve, or loop and ping-pong style: the
	/// factor rises once, linearly, to 1, and the tween then disables itself.
	/// </summary>
	protected void Update() => Sample(duration > 0f ? Mathf.Min(1f, factor + Time.deltaTime / duration) : 1f);
}

public class TweenScale : UITweener<TweenScale, Vector3>
{
	public override Vector3 value { get => transform.localScale; set => transform.localScale = value; }
	protected override Vector3 Lerp(float f) => Vector3.Lerp(from, to, f);
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) => Tween(go, duration, scale);
}

public class TweenPosition : UITweener<TweenPosition, Vector3>
{
	public override Vector3 value { get => transform.localPosition; set => transform.localPosition = value; }
	protected override Vector3 Lerp(float f) => Vector3.Lerp(from, to, f);
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) => Tween(go, duration, pos);
}

public class TweenRotation : UITweener<TweenRotation, Quaternion>
{
	public override Quaternion value { get => transform.localRotation; set => transform.localRotation = value; }
	protected override Quaternion Lerp(float f) => Quaternion.Slerp(from, to, f);
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) => Tween(go, duration, rot);
}

public class TweenColor : UITweener<TweenColor, Color>
{
	public Color color { get => value; set => this.value = value; }
	/// <summary>
	/// Only a UIWidget's color or a renderer material's color is read and set here; NGUI's
	/// TweenColor can also drive a light's color.
	/// </summary>
	public override Color value { get => Get(gameObject); set => Set(gameObject, value); }
	protected override Color Lerp(float f) => Color.Lerp(from, to, f);
	public static TweenColor Begin(GameObject go, float duration, Color color) => Tween(go, duration, color);

	public static Color Get(GameObject go)
	{
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) return w.color;
		Renderer r = go.GetComponent<Renderer>();
		return r != null && r.material != null ? r.material.color : Color.white;
	}

	static void Set(GameObject go, Color c)
	{
		UIWidget w = go.GetComponent<UIWidget>();
		Renderer r = go.GetComponent<Renderer>();
		if (w != null) w.color = c;
		else if (r != null && r.material != null) r.material.color = c;
	}
}

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(0.9f, 0.9f, 0.9f, 1f), pressed = new Color(0.7f, 0.7f, 0.7f, 1f);
	public float duration = 0.2f;
	protected Color mColor;
	protected bool mStarted, mHighlighted;

	public Color defaultColor {
		get { Started(); return mColor; }
		set => mColor = value;
	}

	void Started()
	{
		if (mStarted) return;
		mStarted = true;
		Init();
	}

	protected void Init()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
		mColor = TweenColor.Get(tweenTarget);
	}

	protected virtual void Awake() => Started();

	protected virtual void OnEnable()
	{
		if (mStarted && mHighlighted) OnHover(true);
	}

	public virtual void OnHover(bool isOver)
	{
		if (!enabled) return;
		Started();
		TweenColor.Begin(tweenTarget, duration, isOver ? hover : mColor);
		mHighlighted = isOver;
	}

	public virtual void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Started();
		TweenColor.Begin(tweenTarget, duration, isPressed ? pressed : mHighlighted ? hover : mColor);
	}
}
