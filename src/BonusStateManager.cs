/*
 * Applies a collected bonus and ends timed bonuses after bonusTime seconds. GiveBonus forwards to
 * the instance set in Awake, which sends each bonus to the manager that acts on it, then plays its
 * sound, shows its icon over the ball and restarts EndBonuses, which resets the player's bonuses.
 * BonusScore only pays points and coins and returns before the sound, icon and timer; an unhandled
 * type does nothing.
 */
using UnityEngine;
using System.Collections;

public class BonusStateManager : MonoBehaviour {

	public static BonusStateManager instance;

	public MiniBallSpawner miniBallSpawner;
	// One icon a bonus, in BonusType order without BonusScore: BonusTime, BallScaleUp ... MultiBall
	public Sprite[] bonusSprites;

	private int bonusScoreValue = 100;
	private int miniBallAmount = 3;
	private float bonusTime = 10f;

	void Awake() {
		instance = this;
	}

	public static void GiveBonus(BonusBlock.BonusType type, GameObject bonusBlock, int[] blockPos) {
		instance._GiveBonus(type, bonusBlock, blockPos);
	}

	void _GiveBonus(BonusBlock.BonusType type, GameObject bonusBlock, int[] blockPos) {
		switch(type) {
		case BonusBlock.BonusType.BonusTime:
			SoundAnalyzer.ActivateSlowMo();
			break;
		case BonusBlock.BonusType.BonusScore:
			ScoreManager.GainPoints(bonusScoreValue);
			GameManager.CoinGainedAtLevel(bonusScoreValue);
			SoundManager.PlayCoinBonusSound();
			return;
		case BonusBlock.BonusType.BallScaleUp:
			PlayerBehaviour.BonusScale(true);
			break;
		case BonusBlock.BonusType.BallScaleDown:
			PlayerBehaviour.BonusScale(false);
			break;
		case BonusBlock.BonusType.BallSpeedUp:
			PlayerBehaviour.BonusSpeed(true);
			break;
		case BonusBlock.BonusType.BallSpeedDown:
			PlayerBehaviour.BonusSpeed(false);
			break;
		case BonusBlock.BonusType.FireBall:
			PlayerBehaviour.ActivateFireballBonus();
			break;
		case BonusBlock.BonusType.Explosion:
			_Explosion(bonusBlock.transform.position, blockPos);
			CameraActions.CameraShake();
			break;
		case BonusBlock.BonusType.ExplosionPlus:
			BlocksManager.BonusExplosionPlus(blockPos);
			break;
		case BonusBlock.BonusType.MultiBall:
			for(int i = 0; i < miniBallAmount; i++) {
				miniBallSpawner.SpawnMiniBall();
			}
			break;
		default:
			return;
		}

		// BonusTime takes slot 0 and every other bonus takes its enum value minus 2; the same
		// index picks both the sound and the icon.
		int index = (type == BonusBlock.BonusType.BonusTime) ? 0 : (int)type - 2;
		SoundManager.PlayBonusSound(index);
		PlayerBehaviour.instance.spriteRotator.SetBonusSprite(bonusSprites[index]);
		// A new bonus starts the ten seconds again.
		StopCoroutine("EndBonuses");
		// Started by name so that StopCoroutine with the same name can cancel the running wait.
		StartCoroutine("EndBonuses");
	}

	IEnumerator EndBonuses() {
		yield return new WaitForSeconds(bonusTime);
		PlayerBehaviour.ResetBonuses();
		PlayerBehaviour.ResetBonusFireball();
	}

	// Breaks the blocks around the bonus; blockPos is (column, row).
	void _Explosion(Vector3 position, int[] blockPos) {
		// Visits the 3×3 square around the bonus, centre included, breaking only cells that
		// isBlockInBorders accepts and whose block is still active.
		for(int r = blockPos[1] - 1; r <= blockPos[1] + 1; r++) {
			for(int c = blockPos[0] - 1; c <= blockPos[0] + 1; c++) {
				if(BlocksManager.isBlockInBorders(r, c) && BlocksManager.instance.blocks[r, c].activeInHierarchy) {
					BlocksManager.instance.blockScripts[r, c].OnForceBreak(position);
				}
			}
		}
	}
}
