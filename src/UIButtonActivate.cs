using UnityEngine;

/// <summary>
/// Used to switch between different game objects on button activation.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	/// <summary>
	/// Each click sets the same state; it does not toggle. A null target is ignored.
	/// </summary>
	void OnClick ()
	{
		if (target != null)
		{
			NGUITools.SetActive(target, state);
		}
	}
}
