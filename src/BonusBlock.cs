/*
 * Runs a bonus pickup that pops in when enabled and, unless broken first, grows and shrinks away
 * and destroys itself after five seconds. When it is broken, it passes its type, itself and the
 * grid cell it came from to BonusStateManager. It then spawns break particles and a localized
 * bonus text and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class BonusBlock : MonoBehaviour {
	
	public enum BonusType {
		NaN,
		BonusTime,
		BonusScore,
		BallScaleUp,
		BallScaleDown,
		BallSpeedUp,
		BallSpeedDown,
		FireBall,
		Explosion,
		ExplosionPlus,
		MultiBall
	}
	private int randType;
	private Vector3 originalScale;

	public BonusType bonusType;
	public GameObject bonusExplosionEffect;

	public GameObject blockBreakEffect;
	public GameObject blockBreakHaloEffect;
	public GameObject bonusText;
	public GameObject bonusTextTurkish;
	/// <summary>
	/// Replaced by SetBlockPos with the spawning block's own array.
	/// </summary>
	private int[] bonusBlockPos = new int[2];
	private Vector3 bonusTextZFight = new Vector3(0,0,-1);

	void Awake() {
		// saving our the original block scale	
		originalScale = transform.localScale;
	}
	
	void OnEnable () {
		StartCoroutine(TweenScaleBlock());
		StartCoroutine(KillBlock());
	}

	protected IEnumerator TweenScaleBlock() {
		
		transform.localScale = originalScale - new Vector3(0.05f,0.05f,0.05f);
		float TweenScaleTime = Random.Range (0.07f, 0.15f);
		// Overshoots uniformly to between 0.01 and 0.02 above originalScale.y, then settles back
		// at originalScale.
		Vector3 TweenEndScale = Vector3.one * Random.Range (originalScale.y + 0.01f, originalScale.y + 0.02f);
		TweenScale.Begin(gameObject, TweenScaleTime, TweenEndScale);
		yield return new WaitForSeconds(TweenScaleTime);
		
		TweenScale.Begin(gameObject, TweenScaleTime, originalScale);
		yield return new WaitForSeconds(TweenScaleTime);
	}

	protected IEnumerator KillBlock() {
		// If OnBreak destroys the object first, this coroutine ends with it and never runs its
		// shrink.
		yield return new WaitForSeconds(5f);
		float TweenScaleTime = Random.Range (0.07f, 0.15f);
		// Grows to 1.2 times the rest scale, then tweens to zero over a second random step of the
		// same length before the object is destroyed.
		TweenScale.Begin(gameObject, TweenScaleTime, originalScale * 1.2f);
		yield return new WaitForSeconds(TweenScaleTime);
		
		TweenScale.Begin(gameObject, TweenScaleTime, Vector3.zero);
		yield return new WaitForSeconds(TweenScaleTime);
		Destroy (gameObject);
	}
	
	
	public void OnBreak () {
		_GiveBonus();
		CreateBlockBreakParticles();
		_CreateCoinBonusText();
		Destroy(gameObject);
	}

	protected void _CreateCoinBonusText()
	{
		if(Application.systemLanguage == SystemLanguage.Turkish) {
			// Offset one unit toward -z so the text sits in front of the block rather than at its
			// depth.
			var bonusTextBreak = Instantiate(bonusTextTurkish, gameObject.transform.position +bonusTextZFight, Quaternion.identity) as GameObject;
			bonusTextBreak.GetComponent<BonusText>().DestroyText(gameObject.transform.position);
		} else {
			var bonusTextBreak = Instantiate(bonusText, gameObject.transform.position + bonusTextZFight, Quaternion.identity) as GameObject;
			bonusTextBreak.GetComponent<BonusText>().DestroyText(gameObject.transform.position);
		}
	}



	public void SetBlockPos(int[] blockPos) {
		// Stores the caller's array itself, not a copy.
		bonusBlockPos = blockPos;
	}

	private void _GiveBonus() {
		if(bonusType == BonusType.Explosion) {
			Instantiate (bonusExplosionEffect, transform.position, Quaternion.identity);
		}
		BonusStateManager.GiveBonus(bonusType, gameObject, bonusBlockPos);
	}
	
	private void CreateBlockBreakParticles() {
		Instantiate(blockBreakEffect, gameObject.transform.position, Quaternion.identity);
		// The halo effect is placed at the world origin, not at the block.
		Instantiate(blockBreakHaloEffect, Vector3.zero, Quaternion.identity);
	}


	void OnApplicationQuit() {
			Destroy(gameObject);
	}
	

}
