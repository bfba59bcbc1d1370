/*
 * Shows the selected ball on the player: Awake sets the static instance and applies the ball, and
 * ApplyBall repeats this later if an instance exists. The selected index picks one entry from each
 * per-ball array.
 */
using UnityEngine;

// Puts the selected ball's look on the player and gives its trail and speeds.
public class BallCustomizationApplier : MonoBehaviour {

	public static BallCustomizationApplier instance;

	// One entry a ball of the ball shop
	public Sprite[] ballSprites;
	public Color[] haloColors;
	public TrailRenderer[] trails;
	/// <summary>
	/// Indexed by the selected ball: ball 0 moves at 3 on the border and 3.5 on a jump, ball 10 at
	/// 3.5 and 4.
	/// </summary>
	public float[] speedsOnBorder = { 3f, 3f, 3.1f, 3.1f, 3.2f, 3.2f, 3.3f, 3.3f, 3.4f, 3.4f, 3.5f };
	public float[] speedsOnJump = { 3.5f, 3.6f, 3.6f, 3.7f, 3.7f, 3.8f, 3.8f, 3.9f, 3.9f, 4f, 4f };

	public SpriteRenderer ballSpriteRenderer;
	public BallHaloChanger ballHalo;

	void Awake() {
		instance = this;
		_ApplyBall();
	}

	public static void ApplyBall() {
		if(instance) {
			instance._ApplyBall();
		}
	}

	void _ApplyBall() {
		int ball = CustomizationHandler.GetSelectedBallIndex();
		// Only the selected trail stays active.
		for(int i = 0; i < trails.Length; i++) {
			trails[i].gameObject.SetActive(i == ball);
		}
		ballSpriteRenderer.sprite = ballSprites[ball];
		ballHalo.SetColorHalo(haloColors[ball]);
	}

	public static TrailRenderer GetActiveTrail() {
		return instance.trails[CustomizationHandler.GetSelectedBallIndex()];
	}

	public static float GetSpeedOnBorder() {
		return instance.speedsOnBorder[CustomizationHandler.GetSelectedBallIndex()];
	}

	public static float GetSpeedOnJump() {
		return instance.speedsOnJump[CustomizationHandler.GetSelectedBallIndex()];
	}
}
