using UnityEngine;
using System.Collections;

/**
 * Sounds manager for all sounds of the game.
 */
public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so every static wrapper below assumes one SoundManager exists and Awake has
	/// already run.
	/// </summary>
	private static SoundManager instance;

	// Block break sounds
	private AudioClip[] hitSounds;

	// Bonus pickup sounds
	public AudioClip[] bonusSounds;

	private PlayerBehaviour.State playerState;
	private Vector3 playerPosition;

	// GameOver sounds
	private AudioClip gameOverSound;
	private AudioClip jumpSound;

	// Coin bonus sound
	private AudioClip coinBonusSound;
	
	// Sweeper use sound
	private AudioClip sweeperSound;

	// Block locked bonus sound
	private AudioClip lockedSound;
	
	// In game music sounds
	private AudioClip[] bassAudios;
	private AudioClip[] arpeggioAudios;
	private AudioClip[] beatAudios;

	// In game music volumes
	private float bassVolume;
	private float arpeggioVolume;
	private float beatVolume;

	private float playerJumpStartLoc;
	private float playerCurrentLoc;
	private int blockBreakRate;

	private bool isPlayingMenuMusic;

	private int playSet;
	public int soundSetAmount;
	private int soundSetLastPlayed;
	private int playedCountSongForLevel = -1;
	
	// Sound settings
	private bool shouldPlayingSounds;
	private bool isSoundsMuted;
	private bool isMusicsMuted;
    private bool isSlowMoActive;

	// Audio sources
	public AudioSource bass;
	public AudioSource arpeggio;
	public AudioSource beat;
	public AudioSource hitSoundPlayer;
	public AudioSource actionSoundPlayer;
	public AudioSource menuMusic;
	public AudioSource bonusSoundPlayer;
	
	private float menuMusicVolume;
    private float blockBreakVolume = 0.5f;
	private float jumpSoundVolume = 0.2f;

	private bool isJumpStarting;

	private void Awake () {
		instance = this;
		_LoadSounds();
	}

	private void Start() {
		// Reads with a default of false, then writes back right away, so the keys exist after the
		// first launch.
		isSoundsMuted = CryptoPlayerPrefsX.GetBool("IsMuted", false);
		isMusicsMuted = CryptoPlayerPrefsX.GetBool("IsMusicMuted", false);

		_SetMute(isSoundsMuted);
		_SetMusicMute(isMusicsMuted);

		_SaveMuteState();
		_SaveMusicMuteState();

		// Starts the layered music at once with bass full and the other two layers silent until
		// Update raises them.
		_SetSounds(true);
		_SetMenuMusic(true);
	}

	// Create the hit sounds
	private void _LoadSounds() {
		// Only indices 0 to 7 are loaded; the random pick below stays in that range.
		hitSounds = new AudioClip[10];

		for (int i = 0; i < 8; i++) {
			hitSounds[i] = Resources.Load("Sounds/Hit/hit" + (i + 1)) as AudioClip;
		}

		bonusSounds = new AudioClip[9];
		// soundSetAmount must be set in the Inspector before Awake, since these arrays are sized
		// from it.
		bassAudios = new AudioClip[soundSetAmount];
		arpeggioAudios = new AudioClip[soundSetAmount];
		beatAudios = new AudioClip[soundSetAmount];

		// Clip names are built as "bass0" + n, so set numbers above 9 get a three-character suffix
		// such as "bass010".
		for (int i = 0; i < soundSetAmount; i++) {
			bassAudios[i] = Resources.Load("Sounds/ingame/bass0" + (i + 1)) as AudioClip;
			arpeggioAudios[i] = Resources.Load("Sounds/ingame/arpg0" + (i + 1)) as AudioClip;
			beatAudios[i] = Resources.Load("Sounds/ingame/beat0" + (i + 1)) as AudioClip;
		}

		for (int i = 0; i < 9; i++) {
			bonusSounds[i] = Resources.Load("Sounds/Bonus/" + i) as AudioClip;
		}

		lockedSound = Resources.Load("Sounds/ballLocked") as AudioClip;
		sweeperSound = Resources.Load("Sounds/sweep") as AudioClip;
		gameOverSound = Resources.Load("Sounds/neon gameover") as AudioClip;
		jumpSound = Resources.Load("Sounds/jump") as AudioClip;
		coinBonusSound = Resources.Load("Sounds/neon coin") as AudioClip;
	}
	

	// Fade the in-game music according to the situations
	private void Update () {
	
		// The volume fading runs only while SetSounds(true) is in effect.
		if (shouldPlayingSounds) {
			playerState = PlayerBehaviour.getPlayerState();
			_UpdateBeatVolume ();
			
			// Jump state. Look at the distance between the player and
			// the starting location to set up the volume.
			if (playerState == PlayerBehaviour.State.Jumped) {
				// Records the jump start only once per jump, so the arpeggio fades against a fixed
				// reference.
				if (!isJumpStarting) {
					playerJumpStartLoc = PlayerBehaviour.getPlayerStartJumpLocation();
					isJumpStarting = true;
				}
				
				_UpdateArpeggioVolume();
			} else if (playerState != PlayerBehaviour.State.NaN) {
				playerJumpStartLoc = PlayerBehaviour.getPlayerStartJumpLocation();
				arpeggio.volume = 0.0f;
				isJumpStarting = false;
			}
		}
		
	}
	
	// Public method to reset the in game music 
	public static void ResetSoundAudioClips() {
		instance._ResetSoundAudioClips();
	}

	private void _ResetSoundAudioClips() {
		bass.clip = null;
		arpeggio.clip = null;
		beat.clip = null;
	}
	
	// Set random in game music AudioClips
	public static void SetRandomSoundSet() {
		instance._SetRandomSoundSet();
	}

	private void _SetRandomSoundSet() {
		// The field starts at -1, so the first call makes it 0 and picks a new set; after that it
		// is reset to 1, so a new set comes every fifth call.
		playedCountSongForLevel++;

		if (playedCountSongForLevel % 5 == 0) {
			// Loops until the pick differs from the last set, so it never ends when soundSetAmount
			// is 1 and playSet equals soundSetLastPlayed.
			while (playSet == soundSetLastPlayed) {
				playSet = Random.Range(0, soundSetAmount);
			}		

			soundSetLastPlayed = playSet;
			playedCountSongForLevel = 1;
		}

		bass.clip = bassAudios[playSet];
		arpeggio.clip = arpeggioAudios[playSet];
		beat.clip = beatAudios[playSet];
	}

	// Set the sounds and play the audios
    public static void SetSounds(bool play) {
		instance._SetSounds(play);
	}

	private void _SetSounds(bool play) {
		shouldPlayingSounds = play;

		if (play) {
			arpeggio.Play();
			beat.Play();
			bass.Play();
			// Volumes are reset after Play, so a resumed track starts again from bass only.
			_ResetSoundVolumes();
		} else {
			arpeggio.Pause();
			beat.Pause();
			bass.Pause();
		}
	}


    public static void ForceEndSlowMoEffect() {
        instance._ForceEndSlowMoEffect();
    }

    private void _ForceEndSlowMoEffect() {
        _SetPitches(1.0f);
        isSlowMoActive = false;
        // Stopping by name only stops coroutines started with the string overload.
        StopCoroutine("_SlowMoEffect");
    }

	// Set the slow motion/fast motion effect
	public static void SlowMoEffect(bool isActive) {
        // Runs on the instance, so the fade stops if that object is disabled.
        // Started by name, so ForceEndSlowMoEffect can stop it.
        instance.StartCoroutine("_SlowMoEffect", isActive);
	}
	
	private IEnumerator _SlowMoEffect(bool activate) {

		float pitch;

        // The flag blocks a second slow-down while one is active, and a speed-up when none is
        // active.
        if (activate && !isSlowMoActive) {
            isSlowMoActive = true;

			for (int i = 0; i <= 10; i++) {
				// Eleven steps over about 1.1 seconds, for example i = 4 gives pitch 0.8.
				pitch = Mathf.Lerp (1.0f, 0.5f, i / 10.0f);
				_SetPitches (pitch);
				yield return new WaitForSeconds (0.1f);
			}

			// Drops to 0.33 after the fade ends at 0.5, so the ramp-up later begins with a jump
			// back to 0.5.
			_SetPitches (0.33f);	
		} else if (!activate && isSlowMoActive) {
			for (int i = 0; i <= 10; i++) {
				pitch = Mathf.Lerp (0.5f, 1.0f, i / 10.0f);
				_SetPitches (pitch);
				yield return new WaitForSeconds (0.1f);
			}
			
			_SetPitches (1.0f);		
            isSlowMoActive = false;
		}
	}
	
	private void _SetPitches(float pitch) {
		bass.pitch = pitch;
		arpeggio.pitch = pitch;
		beat.pitch = pitch;
		
		hitSoundPlayer.pitch = pitch;
		actionSoundPlayer.pitch = pitch;
	}

	// Reset the sound volumes
	private void _ResetSoundVolumes() {
		bass.volume = 1.0f;
		arpeggio.volume = 0.0f;
		beat.volume = 0.0f;
	}
	
	// Set the menu music
	public static void SetMenuMusic(bool shouldPlay) {
		instance._SetMenuMusic(shouldPlay);
	}

	// Play the start menu music
	private void _SetMenuMusic(bool shouldPlay) {
		if (shouldPlay && !isPlayingMenuMusic) {
			menuMusic.Play ();
			isPlayingMenuMusic = true;
		} else if (!shouldPlay) {
			menuMusic.Stop ();
			isPlayingMenuMusic = false;
		}
	}
	
	// Beat volume when a block is breaked
	public static void UpdateBeatVolume(){
		instance._UpdateBeatVolume();
	}

    private void _UpdateBeatVolume() {
		blockBreakRate = GameManager.GetBlockBreakRate();

		if (blockBreakRate >= 0) {
			// For example, a rate of 4 gives 0.4, and a rate of 10 or more gives full volume; a
			// negative rate is an error only outside GameOver.
			beatVolume = blockBreakRate / 10.0f;
			beatVolume = Mathf.Clamp(beatVolume, 0, 1);
			beat.volume = beatVolume;
		} else if (GameStateManager.GetGameState() != GameStateManager.State.gameover){
			Debug.LogError("Error on _UpdateBeatVolume, blockBreakRate =  " + blockBreakRate);
		}
    }

	// Arpeggio volume while the player is bounce from a wall
	private void _UpdateArpeggioVolume() {
		if (playerJumpStartLoc > 0) {
			playerPosition = PlayerBehaviour.getPlayerPosition();
				
			// This is the squared distance from the origin, matching the squared start value, so
			// no square root is taken.
			playerCurrentLoc = Mathf.Pow (playerPosition.x, 2) + Mathf.Pow (playerPosition.y, 2);
			// Lerp clamps its ratio to 0 to 1, so for example a ratio of 0.5 gives 0.85, and it is
			// later clamped to 1.
			arpeggioVolume = Mathf.Lerp(1.5f, 0.2f, playerCurrentLoc / playerJumpStartLoc);
				
			if (arpeggioVolume < 0) {
				arpeggioVolume *= -1;
			}
				
			arpeggioVolume = Mathf.Clamp (arpeggioVolume, 0, 1);
			arpeggio.volume = arpeggioVolume;
		} else if (GameStateManager.GetGameState() != GameStateManager.State.gameover) {
			Debug.LogError("Error on _UpdateArpeggioVolume, playerJumpStartLoc =  " + playerJumpStartLoc);
		}
	}
	
	// Mute the music
	public static void SetMusicMute(bool isMuted) {
		instance._SetMusicMute(isMuted);
	}

	private void _SetMusicMute(bool isMuted) {
		isMusicsMuted = isMuted;
		bass.mute = isMusicsMuted;
		// The music mute covers the three layers and the menu music, but not bonusSoundPlayer.
		arpeggio.mute = isMusicsMuted;
		beat.mute = isMusicsMuted;
		menuMusic.mute = isMusicsMuted;
		_SaveMusicMuteState();
	}

	// Mute the sounds
	public static void SetMute(bool isMuted) {
		instance._SetMute(isMuted);
	}

	private void _SetMute(bool isMuted) {
		isSoundsMuted = isMuted;
		// The sound mute leaves bonusSoundPlayer and the music untouched.
		hitSoundPlayer.mute = isSoundsMuted;
		actionSoundPlayer.mute = isSoundsMuted;
		_SaveMuteState();
	}
	

	// Read the music mute state from the player preferences file
	public static bool ReadMusicMuteState() {
		return instance._ReadMusicMuteState();
	}
	
	private bool _ReadMusicMuteState() {
		isMusicsMuted = CryptoPlayerPrefsX.GetBool("IsMusicMuted");
		return isMusicsMuted;
	}

	// Save the music mute state
	public static void SaveMusicMuteState() {
		instance._SaveMusicMuteState();
	}

	private void _SaveMusicMuteState() {
		CryptoPlayerPrefsX.SetBool("IsMusicMuted", isMusicsMuted);
	}
		

	// Read the mute state from player preferences file
	public static bool ReadMuteState(){
		return instance._ReadMuteState();
	}

	private bool _ReadMuteState() {
		isSoundsMuted = CryptoPlayerPrefsX.GetBool("IsMuted");
		return isSoundsMuted;
	}
	
	// Save the mute state
	public static void SaveMuteState() {
		instance._SaveMuteState();
	}

	private void _SaveMuteState() {
		CryptoPlayerPrefsX.SetBool("IsMuted", isSoundsMuted);
	}
	
	// Play the coin bonus sound
	public static void PlayCoinBonusSound() {
		instance._PlayCoinBonusSound();
	}
	
	private void _PlayCoinBonusSound() {
		// This goes through the hit player, so it follows the sound mute and slow-motion pitch.
		hitSoundPlayer.PlayOneShot(coinBonusSound);
	}

	// Play the sweeper use sound
	public static void PlaySweeperSound() {
		instance._PlaySweeperSound();
	}
	
	private void _PlaySweeperSound() {
		bonusSoundPlayer.PlayOneShot(sweeperSound);
	}

	// Play the locked bonus block sound
	public static void PlayLockedSound() {
		instance._PlayLockedSound();
	}
	
	private void _PlayLockedSound() {
		bonusSoundPlayer.PlayOneShot(lockedSound);
	}
	
	// Play one of the bonus sounds
	public static void PlayBonusSound(int index) {
		instance._PlayBonusSound(index);
	}
	
	private void _PlayBonusSound(int index) {
		// index must be 0 to 8, the range of bonus clips loaded.
		bonusSoundPlayer.PlayOneShot(bonusSounds[index]);
	}
	
	// Play random block hit sound
	public static void PlayRandomHitSound() {
		instance._PlayRandomHitSound();
	}

	private void _PlayRandomHitSound() {
		hitSoundPlayer.PlayOneShot(hitSounds[Random.Range(0, 8)], blockBreakVolume);
	}

	// Play jump sound
	public static void PlayJumpSound() {
		instance._PlayJumpSound();
	}
	
	private void _PlayJumpSound() {
		actionSoundPlayer.PlayOneShot(jumpSound, jumpSoundVolume);
	}
	
	// Play Game Over music
	public static void PlayGameOverSound() {
		instance._PlayGameOverSound();
	}

	private void _PlayGameOverSound() {
		// Only the volumes are zeroed while the tracks keep playing, so a later reset brings bass
		// back at once.
		bass.volume = 0f;
		arpeggio.volume = 0f;
		beat.volume = 0f;
		actionSoundPlayer.PlayOneShot(gameOverSound);
	}

}
