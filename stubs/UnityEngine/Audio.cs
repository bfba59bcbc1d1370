// Stand-in for the Unity engine's audio (UnityEngine): AudioClip and an AudioSource that remembers what it plays (there is no sound device).
using System;

namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) => this.name = name;
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public class AudioSource : Behaviour {
		public AudioClip clip, lastPlayed;
		public float volume = 1, pitch = 1;
		public bool mute, loop;
		bool playing, paused;
		public bool isPlaying => playing && !paused;
		public void Play() {
			(playing, paused, lastPlayed) = (true, false, clip);
		}
		public void Pause() => paused = true;
		public void Stop() => playing = paused = false;
		public void PlayOneShot(AudioClip c, float volumeScale = 1) => lastPlayed = c;
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
	}
}
