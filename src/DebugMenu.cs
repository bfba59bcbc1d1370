/*
 * Draws an on-screen debug panel with IMGUI. A toggle button shows restart, break, resume and
 * halo-cycling buttons, plus a slider that sets the game's time scale. Update copies the slider
 * value into Time.timeScale each frame unless Break has set isBroken.
 */
using UnityEngine;

public class DebugMenu : MonoBehaviour {

	bool showDebugMenu;
	public GameObject PlayerBallGlow;
	BallHaloChanger PlayerBallHalo;
	/// <summary>
	/// Starts at 0 without applying anything, so the first click moves to state 1.
	/// </summary>
	int currentHaloState;
	float gameTimeScale;
	bool isBroken;

    float buttonLeftPos = 0.02f;
    float buttonTopPos = 0.05f; // draw from top

	void Start () {
		showDebugMenu = false;
		gameTimeScale = 1f;
		PlayerBallHalo = PlayerBallGlow.GetComponent<BallHaloChanger>();
	}
	
	/// <summary>
	/// Time.timeScale is rewritten every frame from the slider value, except while Break holds it at 0.
	/// </summary>
	void Update () {
		
		if (!isBroken) Time.timeScale = gameTimeScale;
	}
	
	void OnGUI () {
		// Buttons are positioned as fractions of the screen size, so the layout scales with
		// resolution.
		if( GUI.Button(new Rect(Screen.width*buttonLeftPos, Screen.height*buttonTopPos, Screen.width*0.1f, Screen.height*0.05f), "Debug Menu") ) {
			showDebugMenu = !showDebugMenu;
		}
		
		if(showDebugMenu) {
			if( GUI.Button(new Rect(Screen.width*buttonLeftPos, Screen.height*(buttonTopPos+0.07f), Screen.width*0.1f, Screen.height*0.05f), "Restart") ) {
				// Restores normal speed in case Break or the slider had changed it.
				Application.LoadLevel(0);
				Time.timeScale = 1;
			}

			if( GUI.Button(new Rect(Screen.width*buttonLeftPos, Screen.height*(buttonTopPos+0.12f), Screen.width*0.1f, Screen.height*0.05f), "Break") ) {
				Time.timeScale = 0;
				isBroken = true;
				// Debug.Break pauses the editor. isBroken keeps Update from overwriting the zero
				// time scale.
				Debug.Break();
			}
			
			if( GUI.Button(new Rect(Screen.width*buttonLeftPos, Screen.height*(buttonTopPos+0.17f), Screen.width*0.1f, Screen.height*0.05f), "Resume") ) {
				Time.timeScale = 1;
				isBroken = false;
			}
			
			if( GUI.Button(new Rect(Screen.width*buttonLeftPos, Screen.height*(buttonTopPos+0.22f), Screen.width*0.1f, Screen.height*0.05f), "Halo State " + currentHaloState) ) {
				// Cycles 0, 1, 2. State 0 shows the glow with BallHaloChanger enabled, 1 shows the
				// glow with it disabled, and 2 hides the glow.
				currentHaloState = (currentHaloState + 1) % 3;
				if (currentHaloState == 0) {
					PlayerBallGlow.SetActive(true);
					PlayerBallHalo.enabled = true;
				} else if (currentHaloState == 1) {
					PlayerBallGlow.SetActive(true);
					PlayerBallHalo.enabled = false;
				} else {
					PlayerBallGlow.SetActive(false);
					PlayerBallHalo.enabled = false;
				}
			}
			
			// Range 0.01 to 2, so the slider never fully stops time.
			gameTimeScale = GUI.HorizontalSlider(new Rect(Screen.width*buttonLeftPos, Screen.height*(buttonTopPos+0.3f), Screen.width*0.3f, Screen.height*0.05f), gameTimeScale, 0.01f, 2f);
		}		
	}
}
