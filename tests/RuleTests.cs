/*
 * Checks single rules of the game, partly by calling its managers and block and bonus scripts
 * directly and partly through play. It covers block tiers and points, level ends, the break-rate
 * window, the clock digits, which bonus kinds each level opens, each bonus effect and how long it
 * lasts, shop states, ad rewards, stored totals, chapters, the ball's path, launch counts, level
 * data, the tutorial, unlock notices and when pausing is refused. Blocks lists the live block
 * scripts, Alive reads one grid cell, and Give breaks a bonus of a chosen slot as the ball would.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules, branches and error paths the jobs rest on.
public class RuleTests : GameTest {
	/// <summary>
	/// ToList takes a snapshot, so callers can break blocks while looping over it.
	/// </summary>
	static List<BlockScript> Blocks() => BlocksManager.instance.blockScripts.Cast<BlockScript>().Where(b => b.gameObject.activeSelf).ToList();

	/// <summary>
	/// The grid is indexed row first, then column.
	/// </summary>
	static bool Alive(int row, int column) => BlocksManager.instance.blocks[row, column].activeSelf;

	// A bonus of that slot, dropped by the block at (column, row), broken as the ball breaks it (off the field, so nothing else touches it)
	static void Give(int slot, int column = 0, int row = 0) {
		var g = (GameObject)Object.Instantiate(BonusBlocksManager.instance.BonusBlocks[slot], new Vector3(0, 5, 0), Quaternion.identity);
		// SetBlockPos takes the column before the row.
		g.GetComponent<BonusBlock>().SetBlockPos(new[] { column, row });
		g.GetComponent<BonusBlock>().OnBreak();
		// One frame lets the bonus act before the caller checks.
		Engine.Frame();
	}

	static string Icon() => Obj("BonusIcon").GetComponent<UI2DSprite>().sprite2D?.name;

	[Fact]
	public void BlockTiersPointsAndHitCooldown() {
		// Row 1 of index 29 reads 1, 2, 3, 3, 2, 1, so cell [1,2] is a tier 3 orange block and
		// cell [1,1] is tier 2 yellow.
		StartLevel(29);
		var b = BlocksManager.instance.blockScripts[1, 2];
		Assert.Equal("BlockOrange", b.renderer.material.name);
		Assert.Equal("BlockYellow", BlocksManager.instance.blockScripts[1, 1].renderer.material.name);
		int left = GameManager.GetBlockLeft();
		// Each hit drops one tier and pays 5, and a repeat within the cooldown does nothing. Only
		// the final break pays 10 and lowers the blocks left, so the diamonds run 5, 5, 10, 20.
		b.OnBreak(b.transform.position);
		Assert.Equal("BlockYellow", b.renderer.material.name);
		Assert.Equal("5", Label("DiamondsLabel"));
		b.OnBreak(b.transform.position);
		Assert.Equal("BlockYellow", b.renderer.material.name);
		Assert.Equal("5", Label("DiamondsLabel"));
		Engine.Wait(0.12f);
		b.OnBreak(b.transform.position);
		Assert.Equal("BlockWhite", b.renderer.material.name);
		Assert.Equal("10", Label("DiamondsLabel"));
		Assert.Equal(left, GameManager.GetBlockLeft());
		Engine.Wait(0.12f);
		b.OnBreak(b.transform.position);
		Assert.False(b.gameObject.activeSelf);
		Assert.Equal("20", Label("DiamondsLabel"));
		Assert.Equal(left - 1, GameManager.GetBlockLeft());
		var orange = BlocksManager.instance.blockScripts[1, 3];
		// A forced break removes a block of any tier at once.
		orange.OnForceBreak(orange.transform.position);
		Assert.False(orange.gameObject.activeSelf);
	}

	[Fact]
	public void LevelEndsOnceAndOnlyWhilePlaying() {
		// Breaking every block while paused ends nothing. While playing, it advances exactly once:
		// to index 1, with 8 stored breaks and a fresh level of 8.
		Play();
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(0.5f);
		foreach (var b in Blocks()) b.OnForceBreak(b.transform.position);
		Engine.Wait(0.5f);
		Assert.Equal(0, GameLevelManager.GetCurrentLevelIndex());
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevelMax"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalBlocksBreaked"));
		Restart();
		Play();
		foreach (var b in Blocks()) b.OnForceBreak(b.transform.position);
		Engine.Wait(0.5f);
		Assert.Equal(1, GameLevelManager.GetCurrentLevelIndex());
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelMax"));
		Assert.Equal(8, PlayerPrefs.GetInt("TotalBlocksBreaked"));
		Assert.Equal(8, ActiveBlocks());
	}

	[Fact]
	public void BreakRateWindowIsFourSeconds() {
		Play();
		// Three breaks hold the beat at 0.3 through 3.6 seconds, and it is silent by 4.6.
		foreach (var b in Blocks().Take(3)) b.OnForceBreak(b.transform.position);
		Engine.Wait(1.1f);
		Assert.Equal(0.3f, Sound("Beat").volume, 3);
		Engine.Wait(2.5f);
		Assert.Equal(0.3f, Sound("Beat").volume, 3);
		Engine.Wait(1);
		Assert.Equal(0f, Sound("Beat").volume);
	}

	[Fact]
	public void ClockDigitsAndOneGameOver() {
		Play();
		GameTimeManager.GainTime(100);
		Engine.Wait(0.5f);
		// With 100 added, the three digits read hundreds, tens and ones, placed at -0.8, 0 and
		// 0.8.
		int t = Clock();
		Assert.InRange(t, 100, 199);
		Assert.Equal(new[] { "Number" + t / 100, "Number" + t / 10 % 10, "Number" + t % 10 }, new[] { 3, 2, 1 }.Select(i => SpriteOf("TimeDigit" + i)));
		Assert.Equal(new[] { -0.8f, 0f, 0.8f }, new[] { 3, 2, 1 }.Select(i => Obj("TimeDigit" + i).transform.position.x));
		// At 42 the hundreds digit clears and the other two sit at -0.4 and 0.4. A single digit
		// sits at 0.
		GameTimeManager.GainTime(42 - t);
		Engine.Wait(0.5f);
		Assert.Null(SpriteOf("TimeDigit3"));
		Assert.Equal("Number4", SpriteOf("TimeDigit2"));
		Assert.Equal(new[] { -0.4f, 0.4f }, new[] { 2, 1 }.Select(i => Obj("TimeDigit" + i).transform.position.x));
		GameTimeManager.GainTime(6 - Clock());
		Engine.Wait(0.5f);
		Assert.Null(SpriteOf("TimeDigit2"));
		Assert.Equal(0f, Obj("TimeDigit1").transform.position.x);
		Assert.InRange(Clock(), 4, 5);
		// Waiting past zero still gives one game over and one banner.
		string output = Output(() => {
			RunOutClock();
			Engine.Wait(2);
		});
		Assert.True(Shown("GameOverPane"));
		Assert.Equal(1, output.Split("Game State: GameOver").Length - 1);
		Assert.Equal(1, output.Split("AdMob: banner shown").Length - 1);
	}

	[Fact]
	public void BonusKindsFollowTheLevelUnlocks() {
		// The level index at which each bonus slot, in order, becomes open. Level 7, for example,
		// opens slots 0, 1, 3 and 4.
		int[] unlock = { 1, 4, 27, 7, 7, 13, 13, 20, 24, 16 };
		var kinds = BonusBlocksManager.instance.BonusBlocks.Select(b => b.name + "(Clone)").ToArray();
		foreach (int level in new[] { 0, 1, 3, 4, 7, 13, 16, 20, 24, 27 }) {
			GameLevelManager.SetLevel(level);
			var got = new HashSet<string>();
			for (int i = 0; i < 300; i++) {
				var g = BonusBlocksManager.GenerateBonusBlock(Vector3.zero);
				got.Add(g.name);
				// Unity destroys objects at the end of the frame, so the frame after the loop lets
				// the destruction happen.
				Object.Destroy(g);
			}
			Engine.Frame();
			// At level 0 no unlock value is 0 or less, so DefaultIfEmpty expects only slot 0.
			var open = kinds.Where((k, i) => unlock[i] <= level).DefaultIfEmpty(kinds[0]);
			Assert.Equal(open.OrderBy(k => k), got.OrderBy(k => k));
		}
	}

	[Fact]
	public void BallBonusesAndTheirTenSeconds() {
		StartLevel(1);
		var ball = Obj("Ball").transform;
		float scale = ball.localScale.x;
		// Slot 4 scales the ball by 1.5. Slot 3 then sets it to 0.6 of the original, not of the
		// larger size, and hides the halo.
		Give(4);
		Assert.Equal(scale * 1.5f, ball.localScale.x, 4);
		Assert.True(Shown("BigBallEffect"));
		Assert.Equal("IconBallScaleUp", Icon());
		Assert.Equal("1", Sound("BonusSound").lastPlayed.name);
		Give(3);
		Assert.Equal(scale * 0.6f, ball.localScale.x, 4);
		Assert.False(Shown("BallHalo"));
		// Slot 5 slows the ball to 2 to 2.5, and slot 6 speeds it to 4.5.
		Give(5);
		Engine.Wait(0.3f);
		Assert.InRange(Obj("Ball").GetComponent<Rigidbody>().velocity.magnitude, 2f, 2.5f);
		Engine.Wait(5.7f);
		Give(6);
		Assert.True(Shown("SpeedEffect"));
		Engine.Wait(0.3f);
		Assert.Equal(4.5f, Obj("Ball").GetComponent<Rigidbody>().velocity.magnitude, 2);
		// Slot 2 is the fireball. At 6.3 seconds after slot 6 its effect still shows; by 10.8
		// every effect, the scale, the halo and the icon are back, and 1.5 seconds later the speed
		// is 3 again.
		Give(2);
		Assert.True(Shown("FireballEffect"));
		Assert.Equal("IconFireBall", Icon());
		Engine.Wait(6);
		Assert.True(Shown("SpeedEffect"));
		Engine.Wait(4.5f);
		Assert.Equal(scale, ball.localScale.x, 4);
		Assert.False(Shown("SpeedEffect") || Shown("FireballEffect") || Shown("BigBallEffect"));
		Assert.True(Shown("BallHalo"));
		Assert.Null(Icon());
		Engine.Wait(1.5f);
		Assert.Equal(3, Obj("Ball").GetComponent<Rigidbody>().velocity.magnitude, 2);
	}

	[Fact]
	public void FireballKeepsItsJumpThroughBlocks() {
		Play();
		Give(2);
		var rb = Obj("Ball").GetComponent<Rigidbody>();
		// During a fireball jump the velocity does not change while two or more blocks break.
		Jump(0.06f);
		var heading = rb.velocity;
		Engine.Wait(0.6f);
		Assert.True(ActiveBlocks() <= 6, "several blocks broken in one jump");
		Assert.Equal(heading, rb.velocity);
	}

	[Fact]
	public void TimeWarpSlowsClockAndMusicForTenSeconds() {
		Play();
		// Slot 1 drops the bass pitch to 0.33, and the clock falls 3 to 5 in 3.5 seconds. Once the
		// effect ends and the pitch is back at 1, it falls 7 to 9.
		Give(1);
		Assert.True(Shown("TimeEffect"));
		Engine.Wait(1.3f);
		Assert.Equal(0.33f, Sound("Bass").pitch);
		int t = Clock();
		Engine.Wait(3.5f);
		Assert.InRange(t - Clock(), 3, 5);
		Engine.Wait(5.5f);
		Assert.False(Shown("TimeEffect"));
		Engine.Wait(1.5f);
		Assert.Equal(1f, Sound("Bass").pitch);
		t = Clock();
		Engine.Wait(3.5f);
		Assert.InRange(t - Clock(), 7, 9);
		// Ended by a new level while the music still slows down: its pitch stays normal
		Give(1);
		Engine.Wait(0.3f);
		StartLevel(1, 1.5f);
		Assert.Equal(1f, Sound("Bass").pitch);
	}

	[Fact]
	public void BombAndClones() {
		StartLevel(16);
		Assert.Equal(16, ActiveBlocks());
		// A bomb at column 2, row 2 empties the three by three cells around it, leaving 8 of the
		// 16 blocks.
		Give(7, 2, 2);
		for (int r = 1; r <= 3; r++)
			for (int c = 1; c <= 3; c++) Assert.False(Alive(r, c));
		Assert.Equal(8, ActiveBlocks());
		Assert.True(Shown("BonusExplosion(Clone)"));
		// Slot 9 puts three mini balls under their spawner.
		Give(9);
		Assert.Equal(3, Obj("MiniBallSpawner").transform.childCount);
		Assert.True(Shown("MiniBall(Clone)"));
	}

	[Fact]
	public void LightningBreaksItsRowAndColumnToTheEdge() {
		StartLevel(3);
		Assert.Equal(8, ActiveBlocks());
		// From column 0, row 0 it breaks five of the eight blocks, leaving only these three index
		// pairs.
		Give(8, 0, 0);
		Assert.Equal(new[] { (5, 1), (5, 4), (5, 5) }, Blocks().Select(b => (b.getBlockIndex()[1], b.getBlockIndex()[0])));
	}

	[Fact]
	public void BallShopStates() {
		// With 12000 of the 15000 needed, only the not-enough button and the price show. BuyBall
		// also refuses and keeps the diamonds.
		Seed(("UnlockedLevelMax", 4), ("ScorePoints", 12000));
		Click("CustomizeBall", 0.6f);
		Assert.Equal("15000", Label("BallPrice"));
		Assert.True(Shown("NotEnoughButton") && Shown("PriceLabelAll"));
		Assert.False(Shown("BuyButton") || Shown("SelectButton") || Shown("SelectedButton"));
		ShopBuyHandler.BuyBall(1);
		Assert.False(CustomizationHandler.isBallOwned(1));
		Assert.Equal("12000", Label("DiamondsLabel"));
		// The first ball is owned and selected, with no price and no previous button.
		Click("PreviousButton");
		Assert.True(Shown("SelectedButton"));
		Assert.False(Shown("PriceLabelAll") || Shown("PreviousButton"));
		// The fourth ball is locked until level 6, with no price or buy buttons. The eleventh is
		// the last ball, so Next hides.
		for (int i = 0; i < 3; i++) Click("NextButton");
		Assert.Equal("Ball4Locked", SpriteOf("CustomizeBalls"));
		Assert.True(Shown("BallLockedLabelAll"));
		Assert.Equal("Clear Level 6\nTo Unlock", Label("LevelRequired"));
		Assert.False(Shown("PriceLabelAll") || Shown("BuyButton") || Shown("NotEnoughButton") || Shown("SelectButton") || Shown("SelectedButton"));
		for (int i = 0; i < 7; i++) Click("NextButton");
		Assert.False(Shown("NextButton"));
		Assert.Equal("Ball11Locked", SpriteOf("CustomizeBalls"));
	}

	[Fact]
	public void BackgroundShopStates() {
		// With 7000, the third background's price of 10000 is too high and BuyBackground refuses.
		// The second is then bought, leaving 2000.
		Seed(("ScorePoints", 7000));
		Click("PanelMenu");
		Click("CustomizeBackground");
		Assert.True(Shown("SelectedButton"));
		Assert.False(Shown("PreviousButton") || Shown("PriceLabelAll"));
		Click("NextButton");
		Click("NextButton");
		Assert.True(Shown("NotEnoughButton"));
		Assert.Equal("10000", Label("BackgroundPrice"));
		ShopBuyHandler.BuyBackground(2);
		Assert.False(CustomizationHandler.isBackgroundOwned(2));
		Assert.Equal("7000", Label("DiamondsLabel"));
		Click("PreviousButton");
		Assert.True(Shown("BuyButton"));
		Click("BuyButton");
		Assert.True(Shown("SelectedButton"));
		Assert.False(Shown("SelectButton") || Shown("BuyButton") || Shown("PriceLabelAll"));
		Assert.Equal("2000", Label("DiamondsLabel"));
		Click("PreviousButton");
		Assert.True(Shown("SelectButton"));
		// Selecting the default stores 0. The fifth background is the last, so Next hides.
		Click("SelectButton");
		Assert.True(Shown("SelectedButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedBackground"));
		for (int i = 0; i < 4; i++) Click("NextButton");
		Assert.False(Shown("NextButton"));
	}

	[Fact]
	public void TenthClickedAdGivesASweeper() {
		// A count of 9 leaves one ad to go, with sweepers at the default 1. The tenth ad earns a
		// sweeper, making 2.
		Seed(("AdShowCount", 8));
		Click("PanelMenu");
		Click("AdMobButton", 0.2f);
		Assert.Equal(9, PlayerPrefs.GetInt("AdShowCount"));
		Assert.Equal("1 More Ads \nTo Earn Sweeper", Label("SweeperAdRemaining"));
		Assert.Equal(1, PlayerPrefs.GetInt("SweeperAmount"));
		Engine.Wait(3.5f);
		Assert.False(Shown("SweeperAdPane"));
		Click("AdMobButton", 0.2f);
		Assert.Equal(10, PlayerPrefs.GetInt("AdShowCount"));
		Assert.Equal("YOU EARNED \n1 SWEEPER", Label("SweeperAdRemaining"));
		Assert.Equal(2, PlayerPrefs.GetInt("SweeperAmount"));
	}

	[Fact]
	public void StoredSweepersAreKeptAndUsed() {
		// A stored 0 is kept rather than replaced by the default 1. With 2 stored, using one
		// leaves 1.
		Seed(("SweeperAmount", 0));
		Play();
		Assert.Equal("0", Label("SweeperAmount"));
		Assert.Equal(0, PlayerPrefs.GetInt("SweeperAmount"));
		Seed(("SweeperAmount", 2));
		Play();
		RunOutClock();
		Assert.Equal("2", Label("SweeperCount"));
		Click("SweeperButton");
		Click("SweeperUseYesButton");
		Assert.Equal(1, PlayerPrefs.GetInt("SweeperAmount"));
	}

	[Fact]
	public void TotalsAddToWhatIsStored() {
		// Clearing level one adds 80 to the stored 500 and 8 to the stored 40 and submits 580. The
		// label shows 1080 while the stored 1000 changes only on exit.
		Seed(("TotalScore", 500), ("TotalBlocksBreaked", 40), ("ScorePoints", 1000));
		Play();
		foreach (var b in Blocks()) b.OnForceBreak(b.transform.position);
		// Escape in the frame of the level change does not pause.
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(Shown("PausePane"));
		Assert.Equal(580, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(48, PlayerPrefs.GetInt("TotalBlocksBreaked"));
		Assert.Equal(580, Social.Scores["syritia.game.neon.leaderboard.diamond"]);
		Assert.Equal("1080", Label("DiamondsLabel"));
		Assert.Equal(1000, PlayerPrefs.GetInt("ScorePoints"));
		Engine.Wait(0.1f);
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(0.5f);
		Click("ExitToMenuText");
		Assert.Equal(1080, PlayerPrefs.GetInt("ScorePoints"));
		Restart();
		Assert.Equal(580, PlayerPrefs.GetInt("TotalScore"));
		Click("CustomizeBall");
		Assert.Equal("1080", Label("DiamondsLabel"));
	}

	[Fact]
	public void ChapterBoundsAndMarks() {
		Seed(("UnlockedLevelMax", 59));
		Click("PanelLevelSelection", 0.5f);
		// Marks spells the chapter marks in scene order: x for the current chapter, o for the
		// others.
		string Marks() => string.Concat(Engine.SceneObjects.Where(g => g.name == "Mark(Clone)").Select(g => g.GetComponent<SpriteRenderer>().sprite.name == "MarkCurrent" ? 'x' : 'o'));
		Assert.Equal("xoooo", Marks());
		// The first chapter refuses to go back, and the fifth, reached after four steps, refuses
		// to go on. Its slots hold levels 49 to 60, and the last slot is index 59 with 36 blocks.
		Assert.False(GameLevelSelectionManager.ChapterPrevious());
		for (int i = 0; i < 4; i++) Click("NextChapter", 0.3f);
		Assert.Equal("oooox", Marks());
		Assert.False(Shown("NextChapter"));
		Assert.False(GameLevelSelectionManager.ChapterNext());
		Assert.Equal("Level49", SpriteOf("LevelSlot1"));
		Assert.Equal("Level60", SpriteOf("LevelSlot12"));
		Click("LevelSlot12", 4);
		Assert.Equal(59, GameLevelManager.GetCurrentLevelIndex());
		Assert.Equal(36, ActiveBlocks());
	}

	[Fact]
	public void BallRunsTheBordersAndBouncesByTheNearestPoint() {
		Play();
		var rb = Obj("Ball").GetComponent<Rigidbody>();
		string run = "";
		for (int f = 0; f < 300; f++) {
			Engine.Frame();
			var v = rb.velocity;
			// Each frame's velocity becomes a direction letter above a threshold of 1, and
			// repeated letters are dropped. RULDR is one full anticlockwise lap.
			char d = v.x > 1 ? 'R' : v.x < -1 ? 'L' : v.y > 1 ? 'U' : v.y < -1 ? 'D' : '.';
			if (run.Length == 0 || run[run.Length - 1] != d) run += d;
		}
		Assert.Contains("RULDR", run);
		Restart();
		Play();
		var ball = Obj("Ball");
		rb = ball.GetComponent<Rigidbody>();
		// A point one unit away at i times 45 degrees is nearest to point i, so the points are
		// numbered anticlockwise from the right.
		for (int i = 0; i < 8; i++)
			Assert.Equal(i, PlayerBehaviour.FindClosestRPointToObject(ball.transform.position + new Vector3((float)Math.Cos(i * Math.PI / 4), (float)Math.Sin(i * Math.PI / 4), 0)));
		Engine.Wait(0.3f);
		Jump(0);
		var before = rb.velocity;
		// Steps frame by frame until the first break, keeping the velocity from the frame before
		// it.
		for (int f = 0; f < 100 && ActiveBlocks() == 8; f++) {
			before = rb.velocity;
			Engine.Frame();
		}
		// Hit from below by its top point: the ball turns back down, keeping its sideways speed
		Assert.Equal(7, ActiveBlocks());
		Assert.True(before.y > 3);
		Assert.InRange(rb.velocity.x - before.x, -0.21f, 0.21f);
		Assert.InRange(rb.velocity.y + before.y, -0.21f, 0.21f);
	}

	[Fact]
	public void LaunchCount() {
		PlayerPrefs.DeleteAll();
		// With stored progress wiped, the first start prints no launch message, and the next two
		// print counts 2 and 3.
		string first = Output(Restart), second = Output(Restart), third = Output(Restart);
		Assert.DoesNotContain("Game Started", first);
		Assert.Contains("Game Started 2", second);
		Assert.Contains("Flurry: event Game Started", second);
		Assert.Contains("Game Started 3", third);
		Assert.Equal(3, PlayerPrefs.GetInt("AmountGameStarted"));
	}

	[Fact]
	public void LevelDataAsLoaded() {
		// There are sixty levels, indices 0 to 59. Each grid matches the board and holds values 0
		// to 3, and its block count is its nonzero cells.
		Assert.Throws<IndexOutOfRangeException>(() => GameLevelManager.GetLevelWithIndex(60));
		for (int i = 0; i < 60; i++) {
			var grid = GameLevelManager.GetLevelWithIndex(i);
			Assert.Equal(BlocksManager.instance.rows, grid.GetLength(0));
			Assert.Equal(BlocksManager.instance.columns, grid.GetLength(1));
			Assert.All(grid.Cast<int>(), c => Assert.InRange(c, 0, 3));
			GameLevelManager.SetLevel(i);
			Assert.Equal(grid.Cast<int>().Count(c => c > 0), GameLevelManager.GetBlockCountForLevel());
			Assert.True(GameLevelManager.GetBlockCountForLevel() > 0);
			Assert.InRange(GameLevelManager.GetTimeLimitForLevel(), 60, 204);
		}
		GameLevelManager.SetLevel(0);
		Assert.Equal((62, 8), (GameLevelManager.GetTimeLimitForLevel(), GameLevelManager.GetBlockCountForLevel()));
		GameLevelManager.SetLevel(59);
		Assert.Equal((190, 36), (GameLevelManager.GetTimeLimitForLevel(), GameLevelManager.GetBlockCountForLevel()));
		Assert.Equal(new[] { 1, 2, 3, 3, 2, 1 }, Enumerable.Range(0, 6).Select(c => GameLevelManager.GetLevelWithIndex(29)[1, c]));
		// NextLevel at the last index stays at 59.
		GameLevelManager.NextLevel();
		Assert.Equal(59, GameLevelManager.GetCurrentLevelIndex());
		Assert.Equal(59, PlayerPrefs.GetInt("UnlockedLevelMax"));
	}

	[Fact]
	public void TutorialShownOnce() {
		Play();
		// The tutorial shows only at the first play, even after a restart.
		Assert.True(Shown("TutorialScreen") && Shown("TutorialText"));
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(0.5f);
		Click("ExitToMenuText");
		Assert.False(Shown("TutorialScreen"));
		Play();
		Assert.False(Shown("TutorialScreen"));
		Restart();
		Play();
		Assert.False(Shown("TutorialScreen"));
	}

	[Fact]
	public void BonusUnlockNotices() {
		// Index 4 announces the time warp, index 7 announces the two scale bonuses with the first
		// at the upper mark, and index 5 announces nothing.
		StartLevel(4, 0.5f);
		Assert.Equal("Time Warp \n Unlocked", Label("Unlocked1"));
		Assert.Equal("IconBonusTime", Obj("Unlocked1").GetComponent<UI2DSprite>().sprite2D.name);
		Assert.False(Shown("Unlocked2"));
		StartLevel(7, 0.5f);
		Assert.Equal("Scale Down \nUnlocked", Label("Unlocked1"));
		Assert.Equal("Scale Up \nUnlocked", Label("Unlocked2"));
		Assert.True(Shown("Unlocked2"));
		Assert.Equal(Obj("MarkUp").transform.position, Obj("Unlocked1").transform.position);
		StartLevel(5, 0.5f);
		Assert.False(Shown("Unlocked1") || Shown("Unlocked2"));
	}

	[Fact]
	public void NoPauseOnShortHoldOrAtGameOver() {
		Play();
		// A two-finger hold of 0.3 seconds does not pause, and Escape at game over does not pause
		// either.
		Engine.SetTouches(2);
		Engine.Wait(0.3f);
		Engine.SetTouches(0);
		Engine.Wait(0.5f);
		Assert.False(Shown("PausePane"));
		RunOutClock();
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(0.3f);
		Assert.False(Shown("PausePane"));
		Assert.True(Shown("GameOverPane"));
	}
}
