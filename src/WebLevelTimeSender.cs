/*
 * Reports a level's completion time with a GET request whose query carries the 1-based level
 * number and the time used; the static entry point forwards to the instance set in Awake.
 */
using UnityEngine;
using System.Collections;

// Sending the time the level player completed
public class WebLevelTimeSender : MonoBehaviour {

	public static WebLevelTimeSender instance;

	void Awake() {
		instance = this;
	}

	public static void GetLevelCompleteTime (int levelIndex, int timeUsed) {
		instance._GetLevelCompleteTime (levelIndex, timeUsed);
	}

	private void _GetLevelCompleteTime(int levelIndex, int timeUsed) {
		levelIndex ++;
		string link = "http://www.levelstats.example/NeonBall/leveltime.php?levelindex="+levelIndex+"&timeused="+timeUsed;
		Debug.Log (link);
		WWW www = new WWW(link);
		StartCoroutine(SendData(www));	
	}

	private IEnumerator SendData(WWW www) {
		yield return www;
	}
}
