/*
 * Plays the game end to end through taps, keys, touches and waits, with one test per feature:
 * menus, play, clearing a level, the clock and game over, pause, level selection, bonuses,
 * sweepers, both shops, sound switches, sharing, links, leaderboards, ads, analytics, language,
 * debug tools and reset. Each test starts from the scene the base constructor loaded with its own
 * empty progress file, or seeds progress first. Many tests check what the game prints, captured
 * through Output.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of PROJECT.md, driven as a player drives the start.
public class JobTests : GameTest {
	[Fact]
	public void StartAndMenus() {
		// The seeded values are read at the restart inside Seed, so the block label, the diamonds
		// in the ball shop, the muted sound icon and the sweeper count all show them.
		Seed(("TotalBlocksBreaked", 24), ("ScorePoints", 1500), ("SweeperAmount", 3), ("IsMuted", 1));
		Assert.True(Sound("MenuMusic").isPlaying);
		Assert.Equal("24", Label("TotalBlockBreakedLabel"));
		// Each panel click shows its panel and hides the one before, as the paired True and False
		// checks confirm.
		Click("PanelMenu");
		Assert.True(Shown("MenuTitle"));
		Assert.False(Shown("PanelPlay"));
		Assert.Equal("SoundOff", Obj("SoundMuteButton").GetComponent<UISprite>().spriteName);
		Click("5_Credits");
		Assert.True(Shown("PanelCredits"));
		Assert.False(Shown("MenuTitle"));
		Click("PlayScreen");
		Assert.True(Shown("PanelPlay"));
		Assert.False(Shown("PanelCredits"));
		Click("PanelLevelSelection");
		Assert.True(Shown("LevelSlot1"));
		Assert.False(Shown("PanelPlay"));
		Click("PlayScreen");
		Click("CustomizeBall");
		Assert.True(Shown("PanelCustomizeBall"));
		Assert.Equal("1500", Label("DiamondsLabel"));
		Click("PlayScreen");
		Click("PanelMenu");
		Click("CustomizeBackground");
		Assert.True(Shown("PanelCustomizeBackground"));
		Click("PlayScreen");
		Assert.True(Shown("PanelPlay"));
		Play();
		Assert.True(Shown("GameScreen"));
		Assert.False(Sound("MenuMusic").isPlaying);
		Assert.Equal("3", Label("SweeperAmount"));
	}

	[Fact]
	public void PlayLevel() {
		Play();
		// Level one holds 8 blocks. Moving 0.6 units in 0.2 seconds means the ball runs the border
		// at about 3 units a second, matched to one decimal.
		Assert.Equal(8, ActiveBlocks());
		var ball = Obj("Ball").transform;
		var start = ball.position;
		Engine.Wait(0.2f);
		Assert.Equal(0.6f, (ball.position - start).magnitude, 1);
		// A one-finger touch held for a tenth of a second makes the ball jump: the jump sound
		// plays and the arpeggio rises above half volume.
		Engine.SetTouches(1);
		Engine.Wait(0.1f);
		Engine.SetTouches(0);
		Assert.Equal("jump", Sound("ActionSound").lastPlayed.name);
		Assert.True(Sound("Arpeggio").volume > 0.5f);
		Engine.Wait(0.4f);
		// Each broken block is worth 10 diamonds, and at least one block that is still standing is
		// left shaking.
		Assert.Equal(7, ActiveBlocks());
		Assert.Equal("10", Label("DiamondsLabel"));
		Assert.StartsWith("hit", Sound("HitSound").lastPlayed.name);
		Assert.Contains(BlocksManager.instance.blockScripts.Cast<BlockScript>(), b => b.gameObject.activeSelf && b.isShaking);
		Engine.Wait(1);
		// The beat volume is a tenth per recent break, so 1 broken block gives 0.1.
		Assert.Equal((8 - ActiveBlocks()) / 10f, Sound("Beat").volume, 3);
		// A coordinate past 1.4 puts the ball back on the border. After a 0.2 second jump both
		// coordinates are under 1.3, so the ball is heading inward.
		Assert.True(Math.Max(Math.Abs(ball.position.x), Math.Abs(ball.position.y)) > 1.4f, "back on a border");
		Jump(0.2f);
		Assert.True(Math.Max(Math.Abs(ball.position.x), Math.Abs(ball.position.y)) < 1.3f, "on its way to the centre");
	}

	[Fact]
	public void ClearLevel() {
		string output = Output(() => {
			Play();
			// Runs up to 2000 frames, pressing the jump key every 100th frame, until the level
			// index leaves 0.
			for (int f = 0; f < 2000 && GameLevelManager.GetCurrentLevelIndex() == 0; f++) {
				if (f % 100 == 0) Engine.PressKey(KeyCode.Space);
				Engine.Frame();
			}
			Engine.Frame();
		});
		// Clearing level one gives index 1 with a full 8 blocks. It stores 8 breaks, a score of 80
		// at 10 per block and 1 as the highest unlocked index, and it prints the level one-based
		// as Level 2.
		Assert.Equal(1, GameLevelManager.GetCurrentLevelIndex());
		Assert.Equal(8, ActiveBlocks());
		Engine.Wait(0.5f);
		Assert.InRange(Clock(), 55, 61);
		Assert.Equal(8, PlayerPrefs.GetInt("TotalBlocksBreaked"));
		Assert.Equal(80, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevelMax"));
		Assert.Contains("leveltime.php?levelindex=1&timeused=", output);
		Assert.Contains("Starting Level 2", output);
		Assert.True(Shown("Unlocked1"));
		Assert.Equal("Diamond \nUnlocked", Label("Unlocked1"));
		Assert.True(Shown("TutorialScreen"));
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(0.5f);
		// Blocks broken on the unfinished second level are added to the stored total on exit, so
		// the total becomes 8 plus those.
		int next = 8 - ActiveBlocks();
		Click("ExitToMenuText");
		Assert.Equal(8 + next, PlayerPrefs.GetInt("TotalBlocksBreaked"));
	}

	[Fact]
	public void ClockAndGameOver() {
		Play();
		Jump(1);
		// The count of blocks broken during the one-second jump, and 10 diamonds for each, are
		// what the game-over pane shows later.
		int broken = 8 - ActiveBlocks(), before = Clock();
		Assert.True(broken > 0);
		Engine.Wait(1.1f);
		Assert.InRange(before - Clock(), 2, 3);
		// At zero the game-over pane and a banner appear, the ball stays put and the ones digit
		// loses its sprite.
		string output = Output(RunOutClock);
		Assert.True(Shown("GameOverPane"));
		var ball = Obj("Ball").transform;
		Engine.Wait(0.5f);
		var p = ball.position;
		Engine.Wait(1);
		Assert.Equal(p, ball.position);
		Assert.Equal(broken.ToString(), Label("GameOverBlocks"));
		Assert.Equal((10 * broken).ToString(), Label("GameOverDiamonds"));
		Assert.Equal("neon gameover", Sound("ActionSound").lastPlayed.name);
		Assert.Contains("AdMob: banner shown", output);
		Assert.Null(SpriteOf("TimeDigit1"));
		// Replay puts the clock back at 58 to 61 and, after 3.5 seconds, brings back all 8 blocks.
		Click("GameOverReplay", 0.5f);
		Assert.False(Shown("GameOverPane"));
		Assert.InRange(Clock(), 58, 61);
		Engine.Wait(3.5f);
		Assert.Equal(8, ActiveBlocks());
		RunOutClock();
		Click("GameOverMainMenu");
		Assert.True(Shown("PanelPlay"));
		Assert.False(Shown("GameScreen"));
		Assert.True(Sound("MenuMusic").isPlaying);
	}

	[Fact]
	public void Pause() {
		Play();
		var ball = Obj("Ball").GetComponent<Rigidbody>();
		// Paused and resumed mid-jump, before the ball is back on a border: it runs on
		Jump(0.04f);
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(0.04f);
		Click("ResumeText", 0.2f);
		var at = ball.transform.position;
		Assert.True(Math.Max(Math.Abs(at.x), Math.Abs(at.y)) < 1.3f, "on its way to the centre");
		// In each of the next 60 frames where the ball has just touched ground, its speed must be
		// the border speed of 3.
		for (int f = 0; f < 60; f++, Engine.Frame())
			if (PlayerBehaviour.getPlayerState() == PlayerBehaviour.State.TouchedGround) Assert.Equal(3, ball.velocity.magnitude, 1);
		Jump(1);
		int broken = 8 - ActiveBlocks();
		// Pausing zeroes the ball's velocity and stops the clock for the second waited. Resuming
		// restores both.
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(1);
		Assert.True(Shown("PausePane"));
		Assert.Equal(Vector3.zero, ball.velocity);
		int clock = Clock();
		Engine.Wait(1);
		Assert.Equal(clock, Clock());
		Click("ResumeText", 1);
		Assert.False(Shown("PausePane"));
		Assert.NotEqual(Vector3.zero, ball.velocity);
		Assert.True(Clock() < clock);
		// A two-finger hold of 0.7 seconds opens the pause pane, unlike the 0.3 second hold in
		// NoPauseOnShortHoldOrAtGameOver.
		Engine.SetTouches(2);
		Engine.Wait(0.7f);
		Engine.SetTouches(0);
		Engine.Wait(0.5f);
		Assert.True(Shown("PausePane"));
		Click("ExitToMenuText");
		Assert.True(Shown("PanelPlay"));
		// Exiting from pause stores the broken blocks, and the menu label shows them.
		Assert.Equal(broken, PlayerPrefs.GetInt("TotalBlocksBreaked"));
		Assert.Equal(broken.ToString(), Label("TotalBlockBreakedLabel"));
	}

	[Fact]
	public void LevelSelection() {
		// Index 14 is the highest unlocked level. The first chapter of 12 slots shows Level1 to
		// Level12, and five marks stand for five chapters.
		Seed(("UnlockedLevelMax", 14));
		Click("PanelLevelSelection", 0.5f);
		Assert.Equal(Enumerable.Range(1, 12).Select(i => "Level" + i), Enumerable.Range(1, 12).Select(i => SpriteOf("LevelSlot" + i)));
		Assert.Equal(5, Engine.SceneObjects.Count(g => g.name == "Mark(Clone)"));
		Assert.False(Shown("PreviousChapter"));
		Click("NextChapter", 0.5f);
		Assert.True(Shown("PreviousChapter"));
		// In the second chapter, slot 3 holds index 14 and slot 4 is locked. Tapping the locked
		// slot leaves the selection open.
		Assert.Equal("Level15", SpriteOf("LevelSlot3"));
		Assert.Equal("LevelLocked", SpriteOf("LevelSlot4"));
		Click("LevelSlot4");
		Assert.True(Shown("LevelSlot4"));
		Assert.False(Shown("GameScreen"));
		Click("LevelSlot3", 4);
		Assert.True(Shown("GameScreen"));
		Assert.Equal(14, GameLevelManager.GetCurrentLevelIndex());
		Assert.Equal(12, ActiveBlocks());
	}

	[Fact]
	public void Bonuses() {
		// At index 1 only the first bonus kind is open (see BonusKindsFollowTheLevelUnlocks), so
		// both generated bonuses pay diamonds.
		Seed(("UnlockedLevelMax", 1));
		Click("PanelLevelSelection", 0.5f);
		Click("LevelSlot2", 4);
		var ball = Obj("Ball");
		// One bonus is placed where the ball will be in 0.3 seconds at its current velocity; the
		// other sits near the centre, off the ball's border track.
		var bonus = BonusBlocksManager.GenerateBonusBlock(ball.transform.position + ball.GetComponent<Rigidbody>().velocity * 0.3f);
		var far = BonusBlocksManager.GenerateBonusBlock(new Vector3(0.1f, 0.1f, 0));
		Engine.Wait(0.5f);
		// A destroyed Unity object converts to false. The first bonus is collected, with 100
		// diamonds, its text and the coin sound.
		Assert.False(bonus);
		Assert.Equal("100", Label("DiamondsLabel"));
		Assert.Equal("Diamonds", Label("BonusText(Clone)"));
		Assert.Equal("neon coin", Sound("HitSound").lastPlayed.name);
		Assert.True(far);
		// Left alone, the far bonus is gone within 5 seconds and pays nothing.
		Engine.Wait(5);
		Assert.False(far);
		Assert.Equal("100", Label("DiamondsLabel"));
	}

	[Fact]
	public void Sweepers() {
		Play();
		// With nothing stored, the player starts with one sweeper.
		Assert.Equal("1", Label("SweeperAmount"));
		RunOutClock();
		// At game over the sweeper button swaps in its use pane; declining brings the game-over
		// pane back.
		Click("SweeperButton");
		Assert.True(Shown("SweeperUsePane"));
		Assert.False(Shown("GameOverPane"));
		Click("SweeperUseNoButton");
		Assert.True(Shown("GameOverPane"));
		Assert.False(Shown("SweeperUsePane"));
		Click("SweeperButton");
		// Accepting spends the sweeper and resumes with the clock at 48 or 49. Within 2 seconds
		// the level is cleared to index 1, and 2 seconds later the new level is full and the ball
		// moves.
		Click("SweeperUseYesButton", 0.5f);
		Assert.False(Shown("GameOverPane"));
		Assert.True(Shown("Sweeper(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("SweeperAmount"));
		Assert.Equal("0", Label("SweeperAmount"));
		Assert.InRange(Clock(), 48, 49);
		Engine.Wait(2);
		Assert.Equal(1, GameLevelManager.GetCurrentLevelIndex());
		Engine.Wait(2);
		Assert.Equal(8, ActiveBlocks());
		var p = Obj("Ball").transform.position;
		Engine.Wait(0.5f);
		Assert.NotEqual(p, Obj("Ball").transform.position);
		RunOutClock();
		Assert.Equal("0", Label("SweeperCount"));
		// With no sweepers left, the button opens the purchase pane, and tapping outside closes
		// it.
		Click("SweeperButton");
		Assert.True(Shown("InAppPaneSweepers"));
		Click("InAppPaneLoseFocus");
		Assert.False(Shown("InAppPaneSweepers"));
		// A video watched to its end while the game-over pane stays up: the button offers it
		TapjoyAndroidManager.videoCompleteEvent();
		Engine.Wait(0.1f);
		Assert.Equal("1", Label("SweeperCount"));
		Click("SweeperButton");
		Assert.True(Shown("SweeperUsePane"));
		Click("SweeperUseNoButton");
		Click("GameOverMainMenu");
		Click("PanelMenu");
		Click("TapJoyButton", 0.2f);
		// After the menu's video button the store holds 2, counting the sweeper from the earlier
		// video that was declined.
		Assert.Equal(2, PlayerPrefs.GetInt("SweeperAmount"));
	}

	[Fact]
	public void BallShop() {
		// The shop opens on the second ball at 15000. Buying it from 20000 leaves 5000 and selects
		// it, and the third ball costs more than is left.
		Seed(("UnlockedLevelMax", 4), ("ScorePoints", 20000));
		Click("CustomizeBall", 0.6f);
		Assert.True(Shown("BuyButton"));
		Assert.Equal("15000", Label("BallPrice"));
		Click("BuyButton");
		Assert.Equal("5000", Label("DiamondsLabel"));
		Assert.True(Shown("SelectedButton"));
		Click("NextButton");
		Assert.True(Shown("NotEnoughButton"));
		// Selecting the first ball and then the bought one again leaves the second ball in use,
		// with its sprite and trail in play.
		Click("PreviousButton");
		Click("PreviousButton");
		Click("SelectButton");
		Assert.True(Shown("SelectedButton"));
		Click("NextButton");
		Click("SelectButton");
		Assert.True(Shown("SelectedButton"));
		Click("PlayScreen");
		Assert.True(Shown("BallSlot2"));
		Assert.Equal(5000, PlayerPrefs.GetInt("ScorePoints"));
		Play();
		Assert.Equal("Ball2", SpriteOf("BallSprite"));
		Assert.True(Shown("Trail2"));
		Assert.False(Shown("Trail1"));
		Engine.PressKey(KeyCode.Space);
		Engine.Wait(0.06f);
		// Just after a jump this ball moves at 3.6.
		Assert.Equal(3.6f, Obj("Ball").GetComponent<Rigidbody>().velocity.magnitude, 2);
	}

	[Fact]
	public void BackgroundShop() {
		Seed(("ScorePoints", 20000));
		Click("PanelMenu");
		Click("CustomizeBackground");
		// The shop opens on the default background, already selected. The second costs 5000, so
		// buying it from 20000 leaves 15000, and play then draws it.
		Assert.True(Shown("SelectedButton"));
		Click("NextButton");
		Assert.Equal("Background2", SpriteOf("CustomizeBackground"));
		Assert.Equal("5000", Label("BackgroundPrice"));
		Click("BuyButton");
		Assert.True(Shown("SelectedButton"));
		Assert.Equal("15000", Label("DiamondsLabel"));
		Click("PlayScreen");
		Play();
		Assert.Equal("Background2", Obj("GameBackground").GetComponent<UITexture>().material.name);
	}

	[Fact]
	public void SoundAndMusicSwitches() {
		Click("PanelMenu");
		// The sound switch mutes the hit and action sounds, and the music switch mutes the menu
		// music and bass. Both survive a restart.
		Click("SoundMuteButton");
		Click("MusicMuteButton");
		Assert.Equal("SoundOff", Obj("SoundMuteButton").GetComponent<UISprite>().spriteName);
		Assert.Equal("MusicOff", Obj("MusicMuteButton").GetComponent<UISprite>().spriteName);
		Assert.True(Sound("HitSound").mute && Sound("ActionSound").mute && Sound("MenuMusic").mute && Sound("Bass").mute);
		Restart();
		Click("PanelMenu");
		Assert.Equal("SoundOff", Obj("SoundMuteButton").GetComponent<UISprite>().spriteName);
		Assert.Equal("MusicOff", Obj("MusicMuteButton").GetComponent<UISprite>().spriteName);
		Assert.True(Sound("HitSound").mute && Sound("MenuMusic").mute);
		Click("SoundMuteButton");
		Assert.Equal("SoundOn", Obj("SoundMuteButton").GetComponent<UISprite>().spriteName);
		Assert.False(Sound("HitSound").mute);
	}

	[Fact]
	public void Sharing() {
		Play();
		Jump(1);
		int broken = 8 - ActiveBlocks();
		RunOutClock();
		// The share texts carry the blocks broken and 10 diamonds for each. After the Twitter taps
		// the shared pane shows, and it hides within 3.5 seconds.
		string output = Output(() => {
			Click("GameOverShareFacebook");
			Click("GameOverShareTwitter");
			Click("GameOverShareTwitter");
		});
		Assert.Contains("Facebook: share dialog", output);
		Assert.Contains($"I cleared {broken} blocks and collected {10 * broken} diamonds", output);
		Assert.Contains($"Twitter: status update: I cleared {broken} blocks and collected {10 * broken} diamonds", output);
		Assert.True(Shown("TwitterSharePane"));
		Assert.Equal("SHARED ON TWITTER", Label("TweetText"));
		Engine.Wait(3.5f);
		Assert.False(Shown("TwitterSharePane"));
		Click("GameOverMainMenu");
		Click("PanelMenu");
		output = Output(() => Click("CurrentScoreFacebookShare"));
		// Shared from the menu, the text keeps the stored block total but reports 0 diamonds and
		// level 0.
		Assert.Contains($"I cleared {broken} blocks and collected 0 diamonds, until reaching level 0", output);
		output = Output(() => Click("CurrentScoreTwitterTweet"));
		Assert.Contains("Twitter: status update: I cleared " + broken + " blocks", output);
	}

	[Fact]
	public void CreditsAndLinks() {
		Click("PanelMenu");
		Click("5_Credits");
		Assert.Equal("CreditsEN", Obj("CreditsArt").GetComponent<UISprite>().spriteName);
		// Each credits or link button prints an OpenURL line with its address.
		string output = Output(() => {
			foreach (var b in new[] { "CreditsFacebookPage", "CreditsTwitterPage", "CreditsFeedback", "MoreGamesButton", "GFIcon", "DesignLevelButton", "TeamMember" })
				Click(b);
		});
		foreach (var url in new[] { "https://www.facebook.com/", "https://twitter.com/", "mailto:", "http://www.studio.example/games/", "http://www.gf.example/",
			"http://www.designlevel.example/", "https://www.linkedin.com/in/team-member" })
			Assert.Contains("OpenURL: " + url, output);
	}

	[Fact]
	public void Leaderboards() {
		// Seeded totals are submitted at start for an authenticated local user. Leaving a game
		// resubmits cleared blocks as 30 plus those just broken.
		Seed(("TotalScore", 700), ("TotalBlocksBreaked", 30));
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(700, Social.Scores["syritia.game.neon.leaderboard.diamond"]);
		Assert.Equal(30, Social.Scores["syritia.game.neon.leaderboard.clearedblocks"]);
		Play();
		Jump(1);
		int broken = 8 - ActiveBlocks();
		Engine.PressKey(KeyCode.Escape);
		Engine.Wait(0.5f);
		Click("ExitToMenuText");
		Assert.Equal(30 + broken, Social.Scores["syritia.game.neon.leaderboard.clearedblocks"]);
		Click("PanelMenu");
		string output = Output(() => Click("HighScores"));
		Assert.Contains("Leaderboards:", output);
		Assert.Contains("syritia.game.neon.leaderboard.clearedblocks: " + (30 + broken), output);
	}

	[Fact]
	public void AdsAndVideos() {
		Play();
		// Four game overs each show a banner and no interstitial. The fifth also shows an
		// interstitial, and the banner is shown again after its last hiding.
		string output = Output(() => {
			RunOutClock();
			for (int i = 0; i < 3; i++) {
				Click("GameOverReplay", 0.5f);
				RunOutClock();
			}
			Click("GameOverReplay", 0.5f);
		});
		Assert.Equal(4, output.Split("AdMob: banner shown").Length - 1);
		Assert.DoesNotContain("AdMob: interstitial displayed", output);
		output = Output(RunOutClock);
		Assert.Contains("AdMob: banner shown", output);
		Assert.Contains("AdMob: interstitial displayed", output);
		Assert.True(output.LastIndexOf("AdMob: banner shown") > output.LastIndexOf("AdMob: banner hidden"), "banner kept after the interstitial");
		// Interstitials at game over leave the sweeper ad count at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("AdShowCount"));
		Click("GameOverMainMenu");
		Click("PanelMenu");
		output = Output(() => {
			Click("EveryplayWatchButton");
			Click("TapJoyButton");
			Click("AdMobButton", 0.2f);
		});
		Assert.Contains("Everyplay: page shown", output);
		Assert.Contains("Tapjoy: full-screen ad shown", output);
		Assert.Contains("AdMob: interstitial displayed", output);
		Assert.True(Shown("SweeperAdPane"));
		// The menu's ad button raises the sweeper pane with 9 of 10 ads still to go.
		Assert.Equal("9 More Ads \nTo Earn Sweeper", Label("SweeperAdRemaining"));
	}

	[Fact]
	public void Analytics() {
		// One session with a pause, a resume, an exit and the high scores, ended by quitting, must
		// print each of these events.
		string output = Output(() => {
			Restart();
			Play();
			Engine.PressKey(KeyCode.Escape);
			Engine.Wait(0.5f);
			Click("ResumeText");
			Engine.PressKey(KeyCode.Escape);
			Engine.Wait(0.5f);
			Click("ExitToMenuText");
			Click("PanelMenu");
			Click("HighScores");
			Engine.Quit();
		});
		foreach (var e in new[] { "session started", "timed event Session Time", "event Game Started: Using Ball 1",
			"event Starting Level 1", "event Game State: Paused", "event Game State: Pause -> Resumed", "event Show: High Scores",
			"timed event ended Session Time" })
			Assert.Contains("Flurry: " + e, output);
	}

	[Fact]
	public void Language() {
		Click("PanelMenu");
		Assert.Equal("SETTINGS", Label("MenuTitle"));
		// LC_ALL is process-wide, so its old value is restored in finally for the tests that
		// follow.
		string lcAll = Environment.GetEnvironmentVariable("LC_ALL");
		try {
			// With a Turkish locale, the restarted game uses Turkish for the title, the language
			// list, the credits, the tutorial and the pause pane.
			Environment.SetEnvironmentVariable("LC_ALL", "tr_TR.UTF-8");
			Restart();
			Click("PanelMenu");
			Assert.Equal("AYARLAR", Label("MenuTitle"));
			Click("LanguageButton");
			Assert.Equal("Turkish", Obj("LanguageSelection").GetComponent<UIPopupList>().value);
			Assert.Equal(new[] { "English", "Turkish" }, Obj("LanguageSelection").GetComponent<UIPopupList>().items);
			Click("5_Credits");
			Assert.Equal("CreditsTR", Obj("CreditsArt").GetComponent<UISprite>().spriteName);
			Click("PlayScreen");
			Play();
			Assert.True(Shown("TutorialTextTr"));
			Assert.False(Shown("TutorialText"));
			Engine.PressKey(KeyCode.Escape);
			Engine.Wait(0.5f);
			Assert.Equal("DEVAM", Label("ResumeText"));
		} finally {
			Environment.SetEnvironmentVariable("LC_ALL", lcAll);
		}
	}

	[Fact]
	public void DebugTools() {
		var halo = Obj("BallHalo");
		Engine.PressGui("Debug Menu");
		Engine.Frame();
		// Halo state 0 shows the halo with its changer disabled; state 1 hides it.
		Engine.PressGui("Halo State 0");
		Engine.Frame();
		Assert.True(halo.activeSelf);
		Assert.False(halo.GetComponent<BallHaloChanger>().enabled);
		Engine.PressGui("Halo State 1");
		Engine.Frame();
		Assert.False(halo.activeSelf);
		Play();
		var ball = Obj("Ball").transform;
		var p = ball.position;
		Engine.Wait(0.2f);
		float normal = (ball.position - p).magnitude;
		// A slider at 0.25 cuts the distance the ball covers in 0.2 seconds to a quarter, to two
		// decimals.
		Engine.SetSlider(0.25f);
		Engine.Wait(0.1f);
		p = ball.position;
		Engine.Wait(0.2f);
		Assert.Equal(normal / 4, (ball.position - p).magnitude, 2);
		// Break stops the ball and Resume starts it again.
		Engine.PressGui("Break");
		Engine.Frame();
		p = ball.position;
		Engine.Wait(1);
		Assert.Equal(p, ball.position);
		Engine.PressGui("Resume");
		Engine.Wait(0.1f);
		Assert.NotEqual(p, ball.position);
		Engine.SetSlider(1);
		Engine.Wait(0.1f);
		// One tap shows the frame rate, which reads 50.00 after a second; a second tap blanks it.
		Click("HUDFPS", 1);
		Assert.Equal("50.00 FPS", Label("HUDFPS"));
		Click("HUDFPS");
		Assert.Equal("", Label("HUDFPS"));
		// Restart returns to the play panel with the time scale at 1.
		Engine.PressGui("Restart");
		Engine.Wait(0.5f);
		Assert.True(Shown("PanelPlay"));
		Assert.False(Shown("GameScreen"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ResetAllWipesProgress() {
		Seed(("TotalBlocksBreaked", 240), ("SweeperAmount", 5), ("UnlockedLevelMax", 9));
		Assert.Equal("240", Label("TotalBlockBreakedLabel"));
		Click("PanelMenu");
		// Reset clears the totals and unlocked levels and puts sweepers back to the 1 a new player
		// has.
		Click("ResetAll", 0.5f);
		Assert.True(Shown("PanelPlay"));
		Assert.Equal("0", Label("TotalBlockBreakedLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("SweeperAmount"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevelMax"));
	}
}
