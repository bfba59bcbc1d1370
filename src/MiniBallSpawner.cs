/*
 * Creates mini balls under this object at its position and hands each one the four border
 * platforms. Instantiate runs the ball's Awake and OnEnable at once, while Start runs later. The
 * platforms are therefore assigned here before Start reads their positions.
 */
using UnityEngine;

public class MiniBallSpawner : MonoBehaviour
{
	public GameObject topPlatform;
	public GameObject bottomPlatform;
	public GameObject leftPlatform;
	public GameObject rightPlatform;
	public GameObject miniBallPrefab;

	private void Start () {

	}

	public void SpawnMiniBall()
	{
		GameObject g = Instantiate(miniBallPrefab, transform.position, Quaternion.identity) as GameObject;
		g.transform.parent = transform;
		// The scale is reset to one relative to this spawner.
		g.transform.localScale = Vector3.one;
		g.transform.position = transform.position;
		MiniBallBehaviour mbb = g.GetComponent<MiniBallBehaviour>();
		mbb.topPlatform = topPlatform;
		mbb.bottomPlatform = bottomPlatform;
		mbb.leftPlatform = leftPlatform;
		mbb.rightPlatform = rightPlatform;
	}

}
