/*
 * Toggles mute through SoundManager and shows a SoundOn or SoundOff sprite. Start loads the saved
 * state so the icon is right before any click.
 */
using UnityEngine;

public class SoundMuteButton : MonoBehaviour {
	
	public UISprite spriteRenderer;
	bool isMuted = false;
	// Use this for initialization
	void Start () {
		isMuted = SoundManager.ReadMuteState();
		UpdateMuteButton();
	}
	
	void OnClick() {
		SoundManager.SetMute(!isMuted);
		isMuted = !isMuted;
		UpdateMuteButton();
	}
	
	void  UpdateMuteButton  (){
		if(isMuted)
			spriteRenderer.spriteName = "SoundOff";
		else
			spriteRenderer.spriteName = "SoundOn";
	}
	
}
