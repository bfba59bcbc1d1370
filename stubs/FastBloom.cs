// Stand-in for the FastBloom camera image effect: the camera's glow strength, nothing drawn.
using UnityEngine;

public class FastBloom : MonoBehaviour
{
	public float intensity = 0.75f;
}
