/*
 * Pulses the bloom with the music: each SoundAnalyzer TimeTick sets FastBloom intensity to 0.25.
 * Every frame after that, Update moves it 10 percent of the way back toward zero.
 */
using UnityEngine;

public class CameraGlowChangerByBeat : MonoBehaviour {
	
	
	FastBloom fastBloom;
	
	void OnEnable () {
		SoundAnalyzer.TimeTick += TimeTickAction;	
	}
	
	void OnDisable(){
		SoundAnalyzer.TimeTick -= TimeTickAction;
	}
	
	void Start(){
		
		fastBloom = GetComponent<FastBloom>();
		
	}
	
	void Update () {
		
		fastBloom.intensity = Mathf.Lerp (fastBloom.intensity,0f,0.1f);
		
		
	}
	
	
	
	
	
	void TimeTickAction() {
		fastBloom.intensity = 0.25f;	
	}
	
	
}
