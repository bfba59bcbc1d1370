using UnityEngine;

/// <summary>
/// Very basic button script. Works similarly to UIToggle: send it a message and optionally set an activation sprite.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	static public UIButton current;

	public Color disabledColor = Color.grey;
	public System.Collections.Generic.List<EventDelegate> onClick = new System.Collections.Generic.List<EventDelegate>();

	/// <summary>
	/// Whether the button is currently active.
	/// </summary>

	public bool isEnabled
	{
		// Active only when this component and its collider are both enabled; with no collider it
		// is never active.
		get
		{
			if (!enabled) return false;
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			// Setting also enables or disables the collider and shows the matching color.
			Collider col = collider;
			if (col != null) col.enabled = value;
			enabled = value;
			UpdateColor(value, false);
		}

	}

	public override void OnHover (bool isOver)
	{
		if (isEnabled) base.OnHover(isOver);
	}

	public override void OnPress (bool isPressed)
	{
		if (isEnabled) base.OnPress(isPressed);
	}

	void OnClick ()
	{
		if (isEnabled)
		{
			// current is set only while onClick runs and is null otherwise.
			current = this;
			EventDelegate.Execute(onClick);
			current = null;
		}
	}

	/// <summary>
	/// Updates the color of the button's tweened target given the new state.
	/// </summary>

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			// Runs Init once if the button hasn't started, before defaultColor is read.
			if (!mStarted)
			{
				mStarted = true;
				Init();
			}

			// Figure out the target color
			Color c = shouldBeEnabled ? defaultColor : disabledColor;

			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);

			// An immediate update jumps to the color and stops the 0.15 s fade.
			if (tc != null && immediate)
			{
				tc.color = c;
				tc.enabled = false;
			}
		}
	}

	/// <summary>
	/// If the collider gets disabled i.e. via UICenterOnChild, change the state of the button
	/// </summary>
	protected override void OnEnable ()
	{
		// A disabled button greys at once; an enabled, unhighlighted one fades back to its default
		// color.
		if (isEnabled)
		{
			if (mStarted)
			{
				if (mHighlighted)
				{
					base.OnEnable();
				}
				else // The button wasn't highlighted prior to being disable
				{
					// Ensure that the button starts in the normal state
					UpdateColor(true, false);
				}
			}
		}
		else
		{
			// Button is disabled
			UpdateColor(false, true);
		}
	}
}
