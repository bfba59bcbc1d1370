/*
 * Drives the game's beat through the static TimeTick event. A coroutine fires the event at a fixed
 * period, or at twice that period while slow motion is on. ActivateSlowMo turns slow motion on for
 * a set number of seconds and switches sound and the player's bonus effect; DisableSlowMo ends it
 * early. SoundAnalyzerUpdate can also fire a tick when the summed spectrum of a frequency band
 * goes above a threshold, with ticks at least timeLimit apart.
 */
using UnityEngine;
using System.Collections;
using System;

public class SoundAnalyzer : MonoBehaviour {
	public static SoundAnalyzer instance;
	/////////////////////////////////NEW SOUND BEAT DETECTION PT1/////////////////////////////////
	//Sample - DOES THE JOB
	public AudioSource aSource;
	/// <summary>
	/// GetSpectrumData needs a power-of-two length; 64 is the smallest size it accepts.
	/// </summary>
	public float[] samples = new float[64];
	public FFTWindow fftmode = FFTWindow.BlackmanHarris;
	//Index boundary threshold
	public int indexMax;
	/// <summary>
	/// The band summed runs from indexMin inclusive to indexMax exclusive, so both must lie within
	/// 0..64.
	/// </summary>
	public int indexMin;
	//Peak
	public float peak;

	float sumOfValue = 0;

	public delegate void TimeTickEvent();
	public static event TimeTickEvent TimeTick;
	
	int checkPeakRate = 10;
	int checkPeakRateCurrent;
	float peakPeriodAverage;
	
	float peakLastTime;
	
	float timeAtTick;
	public float timeLimit = .01f;	//in seconds

	float timeTickInterval = 0.43478262f;
	
	float peakPeriodSlowMo;
	int slowMoTime = 10;
	bool slowMoActive;

	void Awake() {
		instance = this;
	}
	
	void Start() {
		checkPeakRateCurrent = 0;
		checkPeakRate = 10;

		peakPeriodAverage = 0;
		peakLastTime = 0;
		// The default period seeds the tick loop's wait before any peak has been detected.
		peakPeriodAverage = timeTickInterval;

		// Slow motion doubles the wait, so ticks come half as often.
		peakPeriodSlowMo = peakPeriodAverage * 2;

		StartCoroutine(_TriggerTimeTick());
	}
	
	void Update() {
	}

	void SoundAnalyzerUpdate() {
		aSource.GetSpectrumData(samples, 0, fftmode);
		sumOfValue = 0;
		for(int i = indexMin; i < indexMax; i++) {
			sumOfValue += samples[i];
		}

		// A tick needs the band sum above peak and more than timeLimit seconds since the last
		// detected tick.
		if(sumOfValue > peak && timeAtTick + timeLimit < Time.time) {
			timeAtTick = Time.time;

			// peakLastTime stays 0 until the first peak, so that peak adds no interval. Each later
			// interval is added to peakPeriodAverage, which the tick loop also waits on.
			if(peakLastTime > 0) {
				peakPeriodAverage += timeAtTick - peakLastTime;
				checkPeakRateCurrent++;
			}
			peakLastTime = Time.time;
			TriggerTimeTick();
		}
	}

	/// <summary>
	/// Fires a tick at once, then loops forever. The wait is chosen again each round, so turning
	/// slow motion on or off changes the rate from the next tick.
	/// </summary>
	IEnumerator _TriggerTimeTick() {
		while(true) {
			TriggerTimeTick ();
			if(slowMoActive) {
				yield return new WaitForSeconds(peakPeriodSlowMo);
			} else {
				yield return new WaitForSeconds(peakPeriodAverage);
			}
		}
	}

	public static void DisableSlowMo() {
		instance._DisableSlowMo ();
	}
	void _DisableSlowMo() {
		// Stopping by name works because ActivateSlowMo starts the coroutine with the same string
		// name.
		instance.StopCoroutine ("SlowMoEffect");
		slowMoActive = false;
		SoundManager.ForceEndSlowMoEffect ();
		PlayerBehaviour.instance.bonusTimeEffect.SetActive (false);
	}

	public static void ActivateSlowMo() {
		instance.StartCoroutine ("SlowMoEffect");
	}
	IEnumerator SlowMoEffect() {
		slowMoActive = true;
		SoundManager.SlowMoEffect (true);
		PlayerBehaviour.instance.bonusTimeEffect.SetActive (true);
		yield return new WaitForSeconds (slowMoTime);
		// Skips the switch-off if slow motion has already been ended.
		if(slowMoActive) {
			slowMoActive = false;
			SoundManager.SlowMoEffect (false);
			PlayerBehaviour.instance.bonusTimeEffect.SetActive (false);
		}
	}

	//Tickler

	public static void TriggerTimeTick() {
		// Without subscribers the event is null, so the check avoids an exception.
		if(TimeTick != null)
			TimeTick();
	}
}
