using UnityEngine;

public class BallSlots : MonoBehaviour {

	public static BallSlots instance;

	// Slot i shows ball i; each slot carries a BallSlotsTweenScale.
	public GameObject[] slots;

	void Awake() {
		instance = this;
	}

	void Start() {
		_SetBallSlots();
	}

	public static void SetBallSlots() {
		if (instance) {
			instance._SetBallSlots();
		}
	}

	void _SetBallSlots() {
		// Switched off first, so every owned slot pops in again.
		for (int i = 0; i < slots.Length; i++) {
			slots[i].SetActive(false);
			slots[i].SetActive(CustomizationHandler.isBallOwned(i));
		}
	}
}
