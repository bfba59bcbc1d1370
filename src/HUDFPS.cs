using UnityEngine;

public class HUDFPS: MonoBehaviour
{
	
	public bool isNGUILabel;

	public bool showFPS;
	public float updateInterval = 0.5f;
	public UILabel FPSLabel;
	
	private float accum = 0.0f; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

	void Start (){
		// Without an NGUI label the component needs a GUIText and disables itself when none is
		// present.
		if(!isNGUILabel && !guiText)
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;	
	}

	void OnClick()
	{
		showFPS = !showFPS;
	}
	
	void Update()
	{
		if(showFPS)
		{
			timeleft -= Time.deltaTime;
			// The timeScale/deltaTime terms are averaged over the interval frames, giving
			// game-time frames per second.
			accum += Time.timeScale/Time.deltaTime;
			++frames;
			
			// Interval ended - update GUI text and start new interval
			if( timeleft <= 0.0 )
			{
				// display two fractional digits (f2 format)
				float fps = accum/frames;
				string format = System.String.Format("{0:F2} FPS",fps);
				if(isNGUILabel == true)
				{
					FPSLabel.text = format;	
				}
				else{
					guiText.text = format;
				}
				
				if (isNGUILabel == false) {
					// Colours show red below 10, yellow below 30, otherwise green; only on
					// GUIText.
					if(fps < 10){
						guiText.material.color = Color.red;
					}
					else if(fps < 30){
						guiText.material.color = Color.yellow;
					}
					else{
						guiText.material.color = Color.green;	
					}
				}
				
				
				timeleft = updateInterval;
				accum = 0.0f;
				frames = 0;
			}
		}
		else
		{
			// Clears the label in use every frame while hidden.
			if(isNGUILabel == true)
			{
				FPSLabel.text = string.Empty;
			}
			else{
				guiText.text = string.Empty;
			}
		}
	}
}
