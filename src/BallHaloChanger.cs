/*
 * Makes a halo flash and fade in time with SoundAnalyzer ticks. Each tick sets alpha to
 * ballHaloAlphaMax and restarts haloTime. Each frame, alpha then moves toward ballHaloAlphaMin,
 * and the halo colour is written with that alpha into the material's "_TintColor".
 */
using UnityEngine;

public class BallHaloChanger : MonoBehaviour {
	
	public static BallHaloChanger instance;
	
	public float ballHaloAlphaMax = 0f;
	public float ballHaloAlphaMin = 0f;
	
	float ballHaloAlpha;
	float haloTime;
	void  Awake  (){
		instance = this;
	}
	
	void  OnEnable (){
		SoundAnalyzer.TimeTick += TimeTickAction;
	}
	
	void  OnDisable (){
		SoundAnalyzer.TimeTick -= TimeTickAction;
	}
	
	Color colorHalo = new Color();
	// Update is called once per frame
	void Update () {
		// The Lerp factor rises by 2 per second and Lerp clamps it at 1, so alpha reaches the
		// minimum about 0.5s after a tick. At 0.25s the factor is 0.5, and alpha closes half of
		// its remaining gap in that frame.
		haloTime += Time.deltaTime * 2f;
		ballHaloAlpha = Mathf.Lerp(ballHaloAlpha, ballHaloAlphaMin, haloTime);
		GetComponent<Renderer>().material.SetColor("_TintColor", new Color(colorHalo.r, colorHalo.g, colorHalo.b, ballHaloAlpha));
	}

	void  TimeTickAction (){
		haloTime = 0;
		ballHaloAlpha = ballHaloAlphaMax;
		GetComponent<Renderer>().material.SetColor("_TintColor", new Color(colorHalo.r, colorHalo.g, colorHalo.b, ballHaloAlpha));
	}
	
	
	public void SetColorHalo (Color newColorHalo)
	{
		colorHalo = newColorHalo;
		ballHaloAlpha = colorHalo.a;
	}
}
