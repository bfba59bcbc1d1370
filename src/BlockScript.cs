/*
 * Runs one grid block that takes hits in tiers: an orange block drops to yellow, a yellow block
 * drops to normal, and a normal block is scored, switched off and may release a bonus block. Each
 * time the object is enabled, it returns to its recorded position and pops in with a scale tween
 * that is delayed by its distance from the world origin. It also sets its material and halo from
 * blockType and rolls whether it carries a bonus. The grid coordinates stored by setBlockIndex go
 * to BlocksManager for break particles and to any bonus block it spawns. ShakeBlock jitters the
 * block around a captured centre with a decaying coroutine, and StopShakeBlock cuts that short.
 */
using UnityEngine;
using System.Collections;

public abstract class BlockScript : MonoBehaviour {
	
	// defines the different types of blocks available in the game
	public enum Type {
		NormalBlock,
		YellowBlock,
		OrangeBlock,
		UnDefined
	}

	public GameObject blockHaloEffectWhite;
	public GameObject blockHaloEffectYellow;
	public GameObject blockHaloEffectOrange;
	public Material blockWhiteMaterial;
	public Material blockYellowMaterial;
	public Material blockOrangeMaterial;
	public GameObject blockHaloWhite;
	public GameObject blockHaloYellow;
	public GameObject blockHaloOrange;
	public GameObject bonusInsideEffect;
	public float shake_decay;
	public float shake_intensity;
	private bool haveBonusInside;
	public GameObject coinText;
	public GameObject coinText5;

	// other stuff
	protected bool isDestructible = true;
	protected int hitsCanTake = 1;
	protected int pointValue = 20;
	private Vector3 originPosition;
	private Vector3 originalScale;
	private float lastHitTime;
	public bool isShaking;
	/// <summary>
	/// This is compared with an integer roll from 0 to 99 inclusive, so a value of 3 gives four
	/// winning rolls, which is a 4% chance per enable.
	/// </summary>
	private int bonusChance = 3;
	/// <summary>
	/// Holds {x, y} as passed to setBlockIndex. The array itself is handed out by getBlockIndex and
	/// to spawned bonus blocks, so it is shared, not copied.
	/// </summary>
	protected int[] blockIndex = new int[2];

	// Block types
	public Type blockType;

	/// <summary>
	/// Stays zero until Start runs, and OnEnable treats zero as "not recorded yet".
	/// </summary>
	private Vector3 originalPosition = Vector3.zero; // block need a fixed position so it won't fall out

	void Awake(){
		// saving our the original block scale
		originalScale = transform.localScale;
	}
	
	// Use this for initialization
	void Start () { 
		// Because of this, OnBreak ignores any hit within 0.1 s after Start.
		lastHitTime = Time.time;
		originalPosition = transform.position;
	}

	protected void OnEnable () {
		// restore the block's original position if it was changed
		if(originalPosition != Vector3.zero) {
			transform.position = originalPosition;
		}

		// The coroutine hides the halos and zero-scales the block straight away, then restores the
		// matching halo only when its pop-in ends. The material and halo calls below run before
		// its first wait.
		StartCoroutine(TweenScaleBlock());

		// updating block's material
		_UpdateMaterial();

		// disabling block halos
		_DisableHalos();

		_SetBonus();
	}

	protected void OnDestroy() {
	}

	protected void OnDisable() {
	}

	// changing the block's material based on it's block type
	protected void _UpdateMaterial() {
		// UnDefined matches no case and keeps the current material.
		switch(blockType) {
		case Type.NormalBlock:
			renderer.material = blockWhiteMaterial;
			break;
		case Type.YellowBlock:
			renderer.material = blockYellowMaterial;
			break;
		case Type.OrangeBlock:
			renderer.material = blockOrangeMaterial;
			break;
		}
		
		_UpdateHaloMaterial ();
	}
	
	protected void _UpdateHaloMaterial() {
		// All halos go off first, so exactly one matches the new type, or none does for UnDefined.
		_DisableHalos();
		switch(blockType) {
		case Type.NormalBlock:
			blockHaloWhite.SetActive(true);
			break;
		case Type.YellowBlock:
			blockHaloYellow.SetActive(true);
			break;
		case Type.OrangeBlock:
			blockHaloOrange.SetActive(true);
			break;
		}
	}

	private void _DisableHalos() {
		blockHaloWhite.SetActive(false);
		blockHaloYellow.SetActive(false);
		blockHaloOrange.SetActive(false);
	}
	
	protected IEnumerator TweenScaleBlock() {

		_DisableHalos ();
		transform.localScale = Vector3.zero;
		// The delay in seconds equals the squared distance from the world origin, so blocks appear
		// from the centre outward. For example, a block at (1, 2, -0.2) waits 1 + 4 + 0.04 = 5.04
		// s.
		yield return new WaitForSeconds(transform.position.sqrMagnitude);

		// Starts slightly under size, tweens up to a uniform scale between originalScale.y and
		// 0.001 above it, then tweens back to originalScale, which gives a small bounce.
		transform.localScale = originalScale - new Vector3(0.05f, 0.05f, 0.05f);
		float TweenScaleTime = Random.Range (0.03f, 0.08f);
		float TweenScaleAmount = Random.Range (originalScale.y, originalScale.y + 0.001f);
		Vector3 TweenEndScale = new Vector3 (TweenScaleAmount, TweenScaleAmount, TweenScaleAmount);
		TweenScale.Begin(gameObject, TweenScaleTime, TweenEndScale);
		yield return new WaitForSeconds(TweenScaleTime);

		TweenScale.Begin(gameObject, TweenScaleTime, originalScale);
		yield return new WaitForSeconds(TweenScaleTime);

		_UpdateHaloMaterial();
	}

	// breaking the block, and destroying it
	public void OnForceBreakWOBonus (Vector3 breakedObjectPosition) {
		// Forcing NormalBlock makes a block of any tier break on this one hit. Passing false stops
		// a bonus from spawning even if one was rolled.
		blockType = Type.NormalBlock;
		OnBreak(breakedObjectPosition, false);
	}

	public void OnForceBreak (Vector3 breakedObjectPosition) {
		// The same one-hit break, but a rolled bonus still spawns.
		blockType = Type.NormalBlock;
		OnBreak(breakedObjectPosition);
	}

	public void OnBreak(Vector3 breakedObjectPosition, bool shouldGenerateBonus = true)
	{
		// A hit less than 0.1 s after the last accepted hit is ignored completely, so hits in that
		// window can't step the block down more than one tier.
		if (lastHitTime + 0.1f < Time.time) {
			lastHitTime = Time.time;
			if (blockType == Type.NormalBlock)
            {
                // The last argument picks the particle effect: 0, 1 and 2 match the normal, yellow
                // and orange branches.
                BlocksManager.PlayBlockBreakEffect(blockIndex[0], blockIndex[1], 0);
                CreateCoinText(breakedObjectPosition);

                ScoreManager.GainPoints(10);
                SoundManager.PlayRandomHitSound();
			
			    GameManager.BlockBreaked();

			    // generating a bonus if available
			    if(haveBonusInside && shouldGenerateBonus) {
				    // Invoked by name after 0.2 s. _CreateBonusBlock reads transform.position at
				    // that time.
				    Invoke("_CreateBonusBlock", 0.2f);	// give some delay for sound
			    }
			
			    Destroy(Instantiate(blockHaloEffectWhite,transform.position, Quaternion.identity) as GameObject,1);
			    // The block is switched off rather than destroyed, so it can be activated again.
			    // OnEnable then rolls the bonus afresh, which is why haveBonusInside is cleared
			    // below.
			    gameObject.SetActive(false);
			    bonusInsideEffect.SetActive(false);
			    haveBonusInside = false;	// set bonusInside variable to false
            }
            else if (blockType == Type.YellowBlock)
            {
                // A yellow block stays in place: it scores 5, turns normal and needs one more
                // accepted hit.
                blockType = Type.NormalBlock;
                SoundManager.PlayRandomHitSound();
                CreateCoinText5(breakedObjectPosition);
                ScoreManager.GainPoints(5);
                BlocksManager.PlayBlockBreakEffect(blockIndex[0], blockIndex[1], 1);
                this._UpdateMaterial();
                Destroy(Instantiate(blockHaloEffectYellow, transform.position, Quaternion.identity) as GameObject, 1);
            }
            else if (blockType == Type.OrangeBlock)
            {
                // Orange steps down to yellow, so an orange block needs three accepted hits to
                // disappear.
                blockType = Type.YellowBlock;
                SoundManager.PlayRandomHitSound();
                CreateCoinText5(breakedObjectPosition);
                ScoreManager.GainPoints(5);
                BlocksManager.PlayBlockBreakEffect(blockIndex[0], blockIndex[1], 2);
                this._UpdateMaterial();
                Destroy(Instantiate(blockHaloEffectOrange, transform.position, Quaternion.identity) as GameObject, 1);
            }
		}
	}
	
	private void _SetBonus() {
		// Bonus block generate chance
		if(gameObject.activeInHierarchy && GameLevelManager.GetCurrentLevelIndex() != 0 &&  Random.Range(0,100) <= bonusChance) {
			haveBonusInside = true;
			// The visible bonus marker appears after 0.5 to 1 s. _StartBonusInsideEffect checks
			// that the block is still active, because it may have been broken by then.
			Invoke("_StartBonusInsideEffect", Random.Range(0.5f, 1f));
		}
	}

	private void _StartBonusInsideEffect() {
		if(gameObject.activeInHierarchy) {
			bonusInsideEffect.SetActive(true);
		}
	}

    protected void _CreateBonusBlock()
    {
		// The new bonus block gets a reference to this block's index array, so its bonus can act
		// on this grid cell.
		GameObject actionBonusBlock = BonusBlocksManager.GenerateBonusBlock(transform.position);
		if(actionBonusBlock != null) {
			actionBonusBlock.GetComponent<BonusBlock>().SetBlockPos(blockIndex);
		}


	}

	protected void CreateCoinText(Vector3 breakedObjectPosition)
	{
		// Spawned half a unit toward -z from the block and rotated (90, -180, 0). CoinText then
		// pushes it away from breakedObjectPosition.
		var coinTextBreak = Instantiate(coinText, gameObject.transform.position + new Vector3(0, 0, -0.5f), Quaternion.Euler(90, -180, 0)) as GameObject;
		coinTextBreak.GetComponent<CoinText>().DestroyText(breakedObjectPosition);
	}

	protected void CreateCoinText5(Vector3 breakedObjectPosition)
	{
		var coinTextBreak = Instantiate(coinText5, gameObject.transform.position + new Vector3(0, 0, -0.5f), Quaternion.Euler(90, -180, 0)) as GameObject;
		coinTextBreak.GetComponent<CoinText>().DestroyText(breakedObjectPosition);
	}
	
	protected void TimeTickAction(){
		_ApplyOffCenteredForce();
	}

	// stop Shake
	public void StopShakeBlock () {
		// Stopping by name only matches a coroutine started with the string overload, as
		// ShakeBlock does.
		StopCoroutine("ShakeStart");
		// Goes back to the position recorded at Start, not the one captured when the shake began.
		transform.position = originalPosition;
		isShaking = false;
	}

	// varying intensities of bounced blocks
	public void ShakeBlock (float intensity) {
		isShaking = true;
		originPosition = transform.position;
		shake_intensity = intensity;
		// With a decay of 0.0001 every 0.03 s, an intensity of 0.01 lasts about 100 steps, which
		// is roughly 3 s.
		shake_decay = 0.0001f;
		StartCoroutine("ShakeStart");
	}
	private IEnumerator ShakeStart () {
		while(shake_intensity >= 0){
			// Each step offsets the block from the captured centre by a random point inside a
			// sphere of radius shake_intensity, so the jitter shrinks step by step.
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			shake_intensity -= shake_decay;
			yield return new WaitForSeconds(0.03f);
		}
		transform.position = originalPosition;
		isShaking = false;
	}

	protected void _ApplyOffCenteredForce () {
	}
	
	protected void _ReturnOriginalPosition() {
		// Velocity is zeroed so the block doesn't drift away from the restored position.
		rigidbody.velocity = Vector3.zero;
		transform.position = originalPosition;
	}

	protected void _CalculateForceDirection() {		
	}

	public Type getBlockType() {
		return blockType;
	}

	public void setBlockIndex(int indexX, int indexY) {
		blockIndex[0] = indexX;
		blockIndex[1] = indexY;
	}

	/// <summary>
	/// Returns the internal array, so callers see any later setBlockIndex changes.
	/// </summary>
	public int[] getBlockIndex () {
		return blockIndex;
	}
}
