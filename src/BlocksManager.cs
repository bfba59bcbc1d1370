using UnityEngine;
using System.Collections;

public class BlocksManager : MonoBehaviour {
	
	public static BlocksManager instance;
	
	private const float arenaHeight2 = 14f;
	
	// player objects
	public Transform player;
	
	// block break particles
	public Transform blockBreakParticleParent;
	public GameObject[] blockBreakParticleEffects;
	
	// arena size
	public float blockSize;

	// platform positions
	public GameObject bottomPlatformPos;
	public GameObject topPlatformPos;
	public GameObject leftPlatformPos;
	public GameObject rightPlatformPos;

	// level blocks
	public GameObject[,] blocks;
	public BlockScript[,] blockScripts;
	private GameObject[,,] blockParticleEffects;
	public GameObject blockPrefab;
	private int[,] levelCurrent;
	private bool areBlocksReady;
	
	// blocks data
	public int rows;
	public int columns;
	private float playerX;

	/// <summary>
	/// The pool is built in Awake, so blocks and particles exist before any level loads.
	/// </summary>
	void Awake () {
		// create blocks array
		CreateBlocksArray();
	}
	
	void Start () {
		
		// The static instance is only set in Start, so the static helpers must not be called
		// before then.
		instance = this;
	}
	
	public static void PlayBlockBreakEffect(int x, int y, int effectType) {
		// Note the index order: the particle array is [row, column, effect], while blocks store
		// their index as (column, row).
		instance._PlayBlockBreakEffect(x, y, effectType);
	}
	
	private void _PlayBlockBreakEffect(int x, int y, int effectType) {
			// enabling the object
			blockParticleEffects[y,x,effectType].SetActive(true);
	}

	public static void ForceInitLevel(int level)
	{
		instance._ForceInitLevel(level);
	}
	
	private void _ForceInitLevel(int level)
	{
		// clearing blocks
		_DeleteBlocks();

		// retrieving current level blocks
		levelCurrent = GameLevelManager.GetLevelWithIndex(level);
		// Forced start: pick the given level, then hand over to the normal load path.
		GameLevelManager.SetLevel(level);
		GameLevelManager.LoadNextLevel();
		AdMobHandler.GameOverHideAd();

		// Flurry Log
		string startingGameMsg = "Starting Level " + (GameLevelManager.GetCurrentLevelIndex()+1);
		FlurryAndroid.logEvent(startingGameMsg, false);
	}

	public static void InitLevel()
	{
		instance._InitLevel();
	}

	private void _InitLevel() {
		// clearing blocks
		_DeleteBlocks();
				
		// retrieving current level blocks
		levelCurrent = GameLevelManager.GetCurrentLevel();
		GameLevelManager.LoadNextLevel();
		AdMobHandler.GameOverHideAd();

		// Flurry Log
		string startingGameMsg = "Starting Level " + (GameLevelManager.GetCurrentLevelIndex()+1);
		FlurryAndroid.logEvent(startingGameMsg, false);
	}

	// create blocks array for game
	private void CreateBlocksArray() {

		// The pool is built once. Later levels reuse it through _DeleteBlocks and _CreateArena.
		if(areBlocksReady) {
			return;			
		}

		blocks = new GameObject[rows,columns];
		blockScripts = new BlockScript[rows,columns];
		blockParticleEffects = new GameObject[rows,columns,blockBreakParticleEffects.Length];
		
		// these calculations make it possible to create any size of grid, blocks will be adjusted according 
		// to their center related to players center
		float columnMiddle = columns / 2f;
		// This centres the grid horizontally. With 4 columns and size 1, columnMiddle is 2 and
		// columnStart is -1.5, so the columns sit at -1.5, -0.5, 0.5 and 1.5.
		float columnStart = (-1f * (columnMiddle) * blockSize) + (0.5f * blockSize);
		
		float rowMiddle = rows / 2f;
		// Row 0 is at the top. With 4 rows and size 1, rowStart is 1.5 and the rows go down to
		// -1.5.
		float rowStart = (rowMiddle * blockSize) + (0.5f * blockSize) - blockSize;
		
		// looping the whole array to create the blocks, instantiate them and set their parenting
		for(int r = 0;r<rows;r++) {			
			for(int c = 0;c<columns;c++) {	
				blocks[r,c] = Instantiate(blockPrefab) as GameObject;
				blocks[r,c].SetActive(false);
				blockScripts[r,c] = blocks[r,c].GetComponent<BlockScript>();
				// Stored as (column, row). Users of getBlockIndex rely on this order.
				blockScripts[r,c].setBlockIndex(c, r);
				blocks[r,c].transform.parent = transform;
				
				// position according to row and column values
				blocks[r,c].transform.position = transform.position + new Vector3(columnStart + (c * blockSize), rowStart - (r * blockSize), -0.2f);

				// create particle effects for block
				for(int p=0; p< blockBreakParticleEffects.Length; p++) {
					blockParticleEffects[r,c,p] = Instantiate(blockBreakParticleEffects[p]) as GameObject;
					blockParticleEffects[r,c,p].transform.position = blocks[r,c].transform.position;
					blockParticleEffects[r,c,p].SetActive(false);
					blockParticleEffects[r,c,p].transform.parent = blockBreakParticleParent;
				}
			}
		}
		

		// setting the blocks are ready we need this data for checking levels are restarting
		areBlocksReady = true;
	}

	// creating arena blocks
	public static void CreateArena() {
		instance._CreateArena();
	}
	
	private void _CreateArena() {
		// creating blocks para
		for(int r=0;r<rows;r++) {
			for(int c=0;c<columns;c++) {
				// Level cells mean 1 for normal, 2 for yellow and 3 for orange. Any other value
				// leaves the cell empty, since _DeleteBlocks has already switched it off.
				if(levelCurrent[r,c] == 1){
					blockScripts[r,c].blockType = BlockScript.Type.NormalBlock;
					blocks[r,c].SetActive(true);
				} else if(levelCurrent[r,c] == 2){
					blockScripts[r,c].blockType = BlockScript.Type.YellowBlock;
					blocks[r,c].SetActive(true);
				} else if(levelCurrent[r,c] == 3){
					blockScripts[r,c].blockType = BlockScript.Type.OrangeBlock;
					blocks[r,c].SetActive(true);
				}
			}
		}
	}

	public static void BonusExplosionPlus(int[] bonusBlockPos)
	{
		instance._BonusExplosionPlus(bonusBlockPos);
	}

	private void _BonusExplosionPlus(int[] bonusBlockPos)
	{
		for(int r=0; r< rows; r++) 
		{
			// bonusBlockPos is (column, row), the same order as BlockScript.blockIndex.
			if(blocks[r,bonusBlockPos[0]].activeInHierarchy) {
				blockScripts[r,bonusBlockPos[0]].OnBreak(transform.position, true);
			}		
		}

		for(int c = 0; c < columns; c++) 
		{
			if(blocks[bonusBlockPos[1], c].activeInHierarchy) {
				blockScripts[bonusBlockPos[1],c].OnBreak(transform.position, true);
			}
		}
	}

	public static void DeleteBonusBlocks()
	{
		instance._DeleteBonusBlocks();
	}
	
	private void _DeleteBonusBlocks() 
	{
		GameObject[] bonusBlocksFallingNow = GameObject.FindGameObjectsWithTag("Bonus");

		for(int i=0; i < bonusBlocksFallingNow.Length; i++) 
		{
			Destroy(bonusBlocksFallingNow[i]);		
		}
	}
	
	public static void DeleteBlocks()
	{
		instance._DeleteBlocks();
	}
	
	private void _DeleteBlocks() {
		// delete all blocks from array, we are using the array again for current level
		if(areBlocksReady) {
			for(int r = 0; r < rows; r++) {			
				for(int c = 0; c < columns; c++) {	
					blocks[r,c].SetActive(false);
				}
			}
		}
	}

	// checking if the block is in the arena
	public static bool isBlockInBorders(int row, int column) {
		if(row < 0 || row >= instance.rows || column < 0 || column >= instance.columns) {
			return false;
		}
		return true;
	}

	public static void ShakeBlocks(GameObject originBlock, int waves) {
		instance.StartCoroutine(instance._ShakeBlocks(originBlock, waves));
	}

	private IEnumerator _ShakeBlocks(GameObject originBlock, int waves) {
		int[] originBlockIndex = originBlock.GetComponent<BlockScript>().getBlockIndex();
		for(int w = 0; w < waves; w++) {
			shakeBlocks(originBlockIndex, w);
			yield return new WaitForSeconds(0.2f);
		}
	}
	//[x][x][x]
	//[x][o][x]
	//[x][x][x]
	private void shakeBlocks (int[] originPoint, int shakeWave) {
		// vertical
		for(int v = originPoint[0] - shakeWave; v < originPoint[0] + shakeWave + 1; v++) {
			for(int h = originPoint[1] - shakeWave; h < originPoint[1] + shakeWave + 1; h++) {
				// Wave w covers the square ring of radius w. Earlier rings are re-shaken with
				// weaker intensity.
				if (isBlockInBorders(h,v)) {
					// This is origin block, no need to shake
					if(v == originPoint[0] && h == originPoint[1]) {continue;}
					// active and not shaking
					if(instance.blocks[h,v].activeInHierarchy) {
						// Reset if block is shaking
						if(instance.blockScripts[h,v].isShaking) {
							instance.blockScripts[h,v].StopShakeBlock();
						}
						// Now we can shake
						if(!instance.blockScripts[h,v].isShaking) {
							// Intensity is 0.01/wave: 0.01 on wave 1, 0.005 on wave 2. On wave 0
							// only the origin is in range, and it is skipped, so no division by
							// zero is used.
							instance.blockScripts[h,v].ShakeBlock(0.01f * (1f/shakeWave));
						}

					}

				}
			}
		}

	}

}
