/*
 * Mute toggle for music. It loads the saved state at Start, flips it through SoundManager on each
 * click, and swaps the sprite between MusicOff and MusicOn.
 */
using UnityEngine;

public class MusicMuteButton : MonoBehaviour {
	
	public UISprite spriteRenderer;
	bool isMuted;
	
	void Start () {
		isMuted = SoundManager.ReadMusicMuteState();
		UpdateMuteButton();
	}
	
	void OnClick() {
		// SoundManager receives the new state before the local flag flips, so both end up equal.
		SoundManager.SetMusicMute( !isMuted );
		isMuted = !isMuted;
		UpdateMuteButton();
	}
	
	void UpdateMuteButton() {
		if(isMuted) {
			spriteRenderer.spriteName = "MusicOff";
		}
		else {
			spriteRenderer.spriteName = "MusicOn";
		}
	}
}
