/*
 * Builds the whole game scene in code when the engine loads SceneGame: Register hands Build to the
 * engine, and Build creates objects with small helpers that name, parent, place and configure
 * them. It first makes the shared menu break prefab, then the camera and managers, then the block,
 * bonus, sweeper and mini ball prefabs, the hidden panes, the hidden game screen and the menu
 * panels, and at the end hands the panels to MenuManager. Fields are filled through the helpers'
 * set callbacks, and prefabs come from Engine.MakePrefab after their children and fields are in
 * place.
 */
using System;
using System.Linq;
using UnityEngine;

// The game's one scene, built in code with the fields the inspector would fill; art is blank named placeholders.
public static class SceneGame {
	/// <summary>
	/// Bonus prefab names, which Build also parses as BonusType names; bonusEn and bonusTr hold the
	/// flying texts at the same index, so the three arrays must keep the same length and order.
	/// </summary>
	static readonly string[] bonusNames = { "BonusScore", "BonusTime", "FireBall", "BallScaleDown", "BallScaleUp", "BallSpeedDown", "BallSpeedUp",
		"Explosion", "ExplosionPlus", "MultiBall" };
	static readonly string[] bonusEn = { "Diamonds", "Time Warp", "Fireball", "Small Ball", "Big Ball", "Slow Ball", "Fast Ball", "Bomb", "Lightning", "Clones" };
	static readonly string[] bonusTr = { "Elmas", "Zaman Yavaşlatma", "Ateş Topu", "Küçülme", "Büyüme", "Yavaşlama", "Hızlanma", "Bomba", "Şimşek", "Klonlama" };
	/// <summary>
	/// Set at the start of Build and read by every MenuBlocks call, so it must exist before any
	/// menu button is built.
	/// </summary>
	static GameObject menuBreak;

	/// <summary>
	/// The name matches the one Program passes to Engine.LoadLevel.
	/// </summary>
	public static void Register() => Engine.RegisterScene("SceneGame", Build);

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) {
		var g = new GameObject(name);
		// The parent is set before localPosition, so x and y are offsets from the parent; without
		// a parent they are world coordinates.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}
	static T Add<T>(GameObject g, Action<T> set = null) where T : Component {
		var c = g.AddComponent<T>();
		// The callback runs once the component is attached and before it is returned, so its
		// fields are filled in place.
		set?.Invoke(c);
		return c;
	}
	/// <summary>
	/// Each manager sits alone on a top-level object named after its type, so "show SoundManager"
	/// finds it.
	/// </summary>
	static T Manager<T>() where T : Component => Obj(typeof(T).Name).AddComponent<T>();
	/// <summary>
	/// Returns its argument so a new object can be hidden inline; hidden objects neither print in
	/// Program's show nor answer its click.
	/// </summary>
	static GameObject Hide(GameObject g) {
		g.SetActive(false);
		return g;
	}
	static Sprite S(string name) => Sprite.Create(name);
	/// <summary>
	/// Names count from 1: Sprites("Ball", 11, "Locked") gives Ball1Locked through Ball11Locked.
	/// </summary>
	static Sprite[] Sprites(string prefix, int n, string suffix = "") => Enumerable.Range(1, n).Select(i => S(prefix + i + suffix)).ToArray();
	static UILabel Label(string name, GameObject parent, string text = "", float x = 0, float y = 0) => Add<UILabel>(Obj(name, parent, x, y), l => l.text = text);
	// A UI object, with a label (localized when a Turkish text is given)
	static GameObject Ui(string name, GameObject parent, float x = 0, float y = 0, string en = null, string tr = null) {
		var g = Obj(name, parent, x, y);
		if (en != null) {
			var l = Add<UILabel>(g, a => a.text = en);
			// Localization is added only when both texts are given, and LocalizeMe keeps the
			// English text, the Turkish text and the label it writes to.
			if (tr != null) Add<LocalizeMe>(g, m => (m.Other, m.Turkish, m.Label) = (en, tr, l));
		}
		return g;
	}
	static T Ui<T>(string name, GameObject parent, float x = 0, float y = 0, string en = null, string tr = null, Action<T> set = null) where T : Component =>
		Add(Ui(name, parent, x, y, en, tr), set);
	static GameObject Prefab<T>(string name, Action<T> set = null) where T : Component {
		var g = Obj(name);
		Add(g, set);
		// Returns what MakePrefab gives back; the set callback has already run, so the configured
		// fields belong to the prefab.
		return Engine.MakePrefab(g);
	}
	static GameObject FlyText<T>(string text) where T : CoinText {
		// The prefab carries the text type's name, so CoinText and BonusText prefabs are told
		// apart by name.
		var g = Obj(typeof(T).Name);
		Add<UILabel>(g, l => l.text = text);
		Add<Rigidbody2D>(g);
		Add<T>(g);
		return Engine.MakePrefab(g);
	}
	// The blocks a menu button breaks when clicked
	static void MenuBlocks(GameObject button, int n) {
		for (int i = 0; i < n; i++) {
			// Blocks sit 0.05 apart, centred on the button: for n = 4 the x offsets are -0.075,
			// -0.025, 0.025 and 0.075.
			var b = Obj("MenuBlock" + (i + 1), button, 0.05f * i - 0.025f * (n - 1), 0);
			// Every block shares the menuBreak prefab and gets its own Halo child.
			Add<MenuBlockScript>(b, m => (m.blockBreakEffect, m.blockHalo) = (menuBreak, Obj("Halo", b)));
			Add<MenuBlockAlive>(b);
		}
	}
	// Reference points around a ball: 0 right, 2 top, 4 left, 6 bottom, the odd ones between
	static GameObject[] Points(GameObject ball, float r) => Enumerable.Range(0, 8)
		.Select(i => Obj("Point" + i, ball, r * (float)Math.Cos(i * Math.PI / 4), r * (float)Math.Sin(i * Math.PI / 4))).ToArray();
	static GameObject Platform(string name, GameObject parent, float x, float y, float w, float h) {
		var g = Obj(name, parent, x, y);
		g.tag = "Platform";
		Add<BoxCollider>(g, b => b.size = new Vector3(w, h, 1));
		return g;
	}
	// A shop panel's parts: price, buy, not-enough, select, selected, next, previous
	static GameObject[] Shop(GameObject panel, GameObject handler, Type buy, Type select) {
		Ui<CoinLabel>("DiamondsLabel", panel, 0.7f, 0.85f, "0", set: c => c.amountLabel = c.GetComponent<UILabel>());
		Ui<MenuButtonText>("PlayScreen", panel, 0, -0.85f);
		// Next and previous point at the shop's handler object, which holds CustomizeBall or
		// CustomizeBackground.
		var next = Ui<ShopButtonNext>("NextButton", panel, 0.7f, 0.1f, set: b => b.buttonHandler = handler).gameObject;
		var prev = Ui<ShopButtonPrevious>("PreviousButton", panel, -0.7f, 0.1f, set: b => b.buttonHandler = handler).gameObject;
		MenuBlocks(next, 2);
		MenuBlocks(prev, 2);
		// The index order is the one Build reads back as p1[0] to p1[6] and p2[0] to p2[6]; the
		// buy, not-enough, select and selected buttons share one position.
		var parts = new[] { Obj("PriceLabelAll", panel, 0, -0.4f), Ui("BuyButton", panel, 0, -0.6f, "BUY", "SATIN AL"),
			Ui("NotEnoughButton", panel, 0, -0.6f, "NOT ENOUGH DIAMONDS", "YETERSİZ ELMAS"), Ui("SelectButton", panel, 0, -0.6f, "SELECT", "SEÇ"),
			Ui("SelectedButton", panel, 0, -0.6f, "SELECTED", "SEÇİLDİ"), next, prev };
		// The buy and select behaviours differ per shop, so they come in as types and go on
		// entries 1 and 3.
		parts[1].AddComponent(buy);
		parts[3].AddComponent(select);
		return parts;
	}

	public static void Build() {
		menuBreak = Prefab<BlockBreakEffect>("MenuBlockBreak", e => e.shouldDestroy = true);
		// Eleven ball sprites, Ball1 to Ball11, shared by the ball look, the menu slots and the
		// ball shop; the count matches the eleven halo colours, trails and speed entries.
		var ballSprites = Sprites("Ball", 11);
		// Icons follow bonusNames order, so index 0 is IconBonusScore.
		var bonusIcons = bonusNames.Select(n => S("Icon" + n)).ToArray();

		// Camera and the always-active managers, in the order their Awake/Start calls need
		var cam = Obj("Main Camera");
		// The camera sits 10 units back on z from the z = 0 plane the helpers build on.
		cam.transform.position = new Vector3(0, 0, -10);
		Add<CameraActions>(cam);
		Add<FastBloom>(cam);
		Add<CameraGlowChangerByBeat>(cam);
		Manager<EventManager>();
		Manager<GameStateManager>();
		var levels = Manager<GameLevelManager>();
		var custom = Manager<CustomizationHandler>();
		var applier = Manager<BallCustomizationApplier>();
		var sound = Manager<SoundManager>();
		// Each source is a child of the SoundManager object; only MenuMusic gets a clip here.
		AudioSource Src(string n, AudioClip clip = null) => Add<AudioSource>(Obj(n, sound.gameObject), a => a.clip = clip);
		(sound.soundSetAmount, sound.bass, sound.arpeggio, sound.beat, sound.hitSoundPlayer, sound.actionSoundPlayer, sound.menuMusic, sound.bonusSoundPlayer) =
			(2, Src("Bass"), Src("Arpeggio"), Src("Beat"), Src("HitSound"), Src("ActionSound"), Src("MenuMusic", new AudioClip("MenuMusic")), Src("BonusSound"));
		sound.menuMusic.loop = true;
		// SoundAnalyzer listens to the bass source made just above, so this line must follow the
		// SoundManager tuple.
		Manager<SoundAnalyzer>().aSource = sound.bass;
		Manager<SocialAPI>();
		Manager<ScoreManager>();
		var gm = Manager<GameManager>();
		var blocks = Manager<BlocksManager>();
		var bonus = Manager<BonusBlocksManager>();
		var bonusState = Manager<BonusStateManager>();
		var sweepers = Manager<SweeperManager>();
		Manager<ShopBuyHandler>();
		var menu = Manager<MenuManager>();
		var tutorial = Manager<TutorialScript>();
		var admob = Manager<AdMobHandler>();
		Manager<TapJoyHandler>();
		Manager<GameAnalytics>();
		var social = Manager<SocialMediaManager>();
		Manager<WebLevelTimeSender>();
		// Two language assets, named English and Turkish; the current language is the name of the
		// system language's enum value.
		Add<Localization>(Obj("Localization"), l => (l.languages, l.currentLanguage) =
			(new[] { new TextAsset { name = "English" }, new TextAsset { name = "Turkish" } }, Application.systemLanguage.ToString()));
		var debug = Manager<DebugMenu>();
		// With a null parent the FPS label is a top-level object.
		Ui<HUDFPS>("HUDFPS", null, 0.85f, 0.95f, "", set: h => (h.isNGUILabel, h.FPSLabel) = (true, h.GetComponent<UILabel>()));
		Add<InAppManager>(Obj("InAppManager"));

		// Blocks: the 'Block' prefab, its halos, coin texts and the three break effects
		var block = Obj("Block");
		block.tag = "Block";
		// Blocks are scaled to 0.45 against the blockSize of 0.5 given to BlocksManager below.
		block.transform.localScale = Vector3.one * 0.45f;
		Add<BoxCollider>(block);
		Add<MeshRenderer>(block);
		// The halo and bonus children are made on block before MakePrefab, so they are part of the
		// prefab.
		Add<NormalBlock>(block, b => {
			(b.blockWhiteMaterial, b.blockYellowMaterial, b.blockOrangeMaterial) = (new Material("BlockWhite"), new Material("BlockYellow"), new Material("BlockOrange"));
			(b.blockHaloEffectWhite, b.blockHaloEffectYellow, b.blockHaloEffectOrange) =
				(Prefab<BlockBreakHaloEffect>("HaloEffectWhite"), Prefab<BlockBreakHaloEffect>("HaloEffectYellow"), Prefab<BlockBreakHaloEffect>("HaloEffectOrange"));
			(b.blockHaloWhite, b.blockHaloYellow, b.blockHaloOrange) = (Obj("HaloWhite", block), Obj("HaloYellow", block), Obj("HaloOrange", block));
			b.bonusInsideEffect = Hide(Obj("BonusInside", block));
			(b.coinText, b.coinText5) = (FlyText<CoinText>("+10"), FlyText<CoinText>("+5"));
		});
		(blocks.blockPrefab, blocks.rows, blocks.columns, blocks.blockSize) = (Engine.MakePrefab(block), 6, 6, 0.5f);
		// Three break effect prefabs, BlockBreakEffect1 to BlockBreakEffect3.
		blocks.blockBreakParticleEffects = Enumerable.Range(1, 3).Select(i => Prefab<BlockBreakEffect>("BlockBreakEffect" + i)).ToArray();
		// A parent transform for break effects, kept under the BlocksManager object.
		blocks.blockBreakParticleParent = Obj("BlockBreakEffects", blocks.gameObject).transform;

		// Bonuses, in the order UnlockedBonusAtLevel names them
		var explosion = Prefab<ExplosionTrigger>("BonusExplosion", e => e.gameObject.AddComponent<BonusExplosionEffectDestroy>());
		var bonusBreak = Prefab<BlockBreakEffect>("BonusBreakEffect", e => e.shouldDestroy = true);
		var bonusHalo = Prefab<BlockBreakHaloEffect>("BonusBreakHalo");
		// Ten prefabs, one for each bonusNames entry, so i indexes all three name arrays.
		bonus.BonusBlocks = Enumerable.Range(0, 10).Select(i => {
			var b = Obj(bonusNames[i]);
			b.tag = "Bonus";
			b.transform.localScale = Vector3.one * 0.078f;
			// The collider box is 5 in local units, 0.39 in the scene at the 0.078 scale.
			Add<BoxCollider>(b, c => c.size = Vector3.one * 5);
			Add<BonusBlock>(b, k => {
				// Enum.Parse by name throws ArgumentException if a bonusNames entry is not a
				// BonusType member.
				k.bonusType = (BonusBlock.BonusType)Enum.Parse(typeof(BonusBlock.BonusType), bonusNames[i]);
				(k.bonusExplosionEffect, k.blockBreakEffect, k.blockBreakHaloEffect) = (explosion, bonusBreak, bonusHalo);
				(k.bonusText, k.bonusTextTurkish) = (FlyText<BonusText>(bonusEn[i]), FlyText<BonusText>(bonusTr[i]));
			});
			Add<BlockAlive>(b);
			return Engine.MakePrefab(b);
		}).ToArray();
		// Skip(1) drops the enum's first name and the filter drops BonusScore; the rest become
		// icons in enum order, named the same way as bonusIcons.
		bonusState.bonusSprites = Enum.GetNames(typeof(BonusBlock.BonusType)).Skip(1).Where(n => n != "BonusScore").Select(n => S("Icon" + n)).ToArray();
		var sweeper = Obj("Sweeper");
		Add<Rigidbody>(sweeper, r => r.useGravity = false);
		// A trigger box 0.3 wide and 4 tall, close to the 4.2 length of the side platforms.
		Add<BoxCollider>(sweeper, c => (c.size, c.isTrigger) = (new Vector3(0.3f, 4, 1), true));
		Add<Sweeper>(sweeper);
		sweepers.sweeperPrefab = Engine.MakePrefab(sweeper);
		// Five background materials, Background1 to Background5, matching the five sprites of the
		// background shop.
		custom.backgrounds = Enumerable.Range(1, 5).Select(i => new Material("Background" + i)).ToArray();

		// Panes over the game: in-app, game over, sweeper use, pause, sweeper ad, tweet, tutorial
		var inAppSweepers = Hide(Obj("InAppPaneSweepers"));
		var inAppDiamonds = Hide(Obj("InAppPaneDiamonds"));
		foreach (var pane in new[] { inAppSweepers, inAppDiamonds })
			Ui<InAppPaneLoseFocus>("InAppPaneLoseFocus", pane, set: f => (f.InAppPaneSweepers, f.InAppPaneDiamonds) = (inAppSweepers, inAppDiamonds));
		Ui<InAppSweeperButton>("InAppSweeperButton", inAppSweepers, 0, 0, "3 SWEEPERS", "3 SÜPÜRGE");
		Ui<InAppDiamondButton>("InAppDiamondButton", inAppDiamonds, 0, 0, "10000 DIAMONDS", "10000 ELMAS");
		var over = Hide(Obj("GameOverPane"));
		// The game over and pause panes both carry ToggleBallPause.
		Add<ToggleBallPause>(over);
		Ui("GameOverTitle", over, 0, 0.6f, "GAME OVER", "OYUN BİTTİ");
		var use = Hide(Obj("SweeperUsePane"));
		Add<AdMobShowAdOnEnable>(over);
		Add<BlockBreakedAtLevel>(over, b => b.blockAmountLabel = Label("GameOverBlocks", over, "0", -0.3f, 0.3f));
		Add<CoinGainedAtLevel>(over, c => c.coinAmountLabel = Label("GameOverDiamonds", over, "0", 0.3f, 0.3f));
		Ui<GameOverShareFacebook>("GameOverShareFacebook", over, -0.3f, 0);
		Ui<GameOverShareTwitter>("GameOverShareTwitter", over, 0.3f, 0);
		// The sweeper count label is a child of the button itself.
		Ui<SweeperButton>("SweeperButton", over, 0, -0.25f, set: b =>
			(b.InAppPane, b.SweeperUsePane, b.GameOverPane, b.amountLabel) = (inAppSweepers, use, over, Label("SweeperCount", b.gameObject)));
		Ui<MenuButtonText>("GameOverReplay", over, -0.3f, -0.5f);
		Ui<MenuButtonText>("GameOverMainMenu", over, 0.3f, -0.5f);
		Ui<SweeperUseYesButton>("SweeperUseYesButton", use, -0.3f, 0, "YES", "EVET", b => b.SweeperUsePane = use);
		// No is given the game over pane as well as the use pane; Yes only the use pane.
		Ui<SweeperUseNoButton>("SweeperUseNoButton", use, 0.3f, 0, "NO", "HAYIR", b => (b.GameOverPane, b.SweeperUsePane) = (over, use));
		var pause = Hide(Obj("PausePane"));
		Add<ToggleBallPause>(pause);
		Ui<GamePauseResume>("ResumeText", pause, 0, 0.1f, "RESUME", "DEVAM");
		Ui<MenuButtonText>("ExitToMenuText", pause, 0, -0.1f, "MAIN MENU", "ANA MENÜ");
		admob.sweeperAdShowedPane = Hide(Obj("SweeperAdPane"));
		admob.sweeperAdRemaining = Label("SweeperAdRemaining", admob.sweeperAdShowedPane);
		social.twitterSharePane = Hide(Obj("TwitterSharePane"));
		Ui("TweetText", social.twitterSharePane, 0, 0, "SHARED ON TWITTER", "TWITTER'DA PAYLAŞILDI");
		// A chained assignment: both panes get the same position, each holding its own copy of the
		// Vector3.
		admob.sweeperAdShowedPane.transform.localPosition = social.twitterSharePane.transform.localPosition = new Vector3(0, -650, -300);
		tutorial.tutorialScreen = Hide(Obj("TutorialScreen"));
		// The Turkish tutorial line is a separate hidden object, not a LocalizeMe label, because
		// no Turkish text is passed to Ui.
		tutorial.tutorialText = Hide(Ui("TutorialText", tutorial.tutorialScreen, 0, -0.5f, "TAP TO JUMP TO THE CENTRE"));
		tutorial.tutorialTextTr = Hide(Ui("TutorialTextTr", tutorial.tutorialScreen, 0, -0.5f, "MERKEZE ZIPLAMAK İÇİN DOKUN"));

		// GameScreen: the ball (border checks back 0.5 s after a jump), the platforms just outside the 6×6 grid, mini balls, clock, labels
		var screen = Hide(Obj("GameScreen"));
		Add<GameBackground>(Obj("GameBackground", screen), b => b.gameBackground = Add<UITexture>(b.gameObject));
		// Six rows and columns of 0.5 make a grid 3 units across, narrower than the 4 units
		// between opposite platforms; a length of 4.2 with a thickness of 0.2 reaches ±2.1, the
		// outer edge of the crossing platforms, which closes the corners.
		var right = Platform("RightPlatform", screen, 2, 0, 0.2f, 4.2f);
		var top = Platform("TopPlatform", screen, 0, 2, 4.2f, 0.2f);
		var left = Platform("LeftPlatform", screen, -2, 0, 0.2f, 4.2f);
		var bottom = Platform("BottomPlatform", screen, 0, -2, 4.2f, 0.2f);
		(blocks.rightPlatformPos, blocks.topPlatformPos, blocks.leftPlatformPos, blocks.bottomPlatformPos) = (right, top, left, bottom);
		// The ball starts at y -1.6: its 0.15 radius puts its bottom at -1.75, clear of the bottom
		// platform's top edge at -1.9.
		var ball = Obj("Ball", screen, 0, -1.6f);
		Add<Rigidbody>(ball, r => r.useGravity = false);
		Add<SphereCollider>(ball, c => c.radius = 0.15f);
		var look = Obj("BallSprite", ball);
		var halo = Obj("BallHalo", ball);
		Add<MeshRenderer>(halo, r => r.material = new Material("BallHalo"));
		(applier.ballSpriteRenderer, applier.ballSprites) = (Add<SpriteRenderer>(look), ballSprites);
		applier.ballHalo = Add<BallHaloChanger>(halo, h => (h.ballHaloAlphaMax, h.ballHaloAlphaMin) = (0.6f, 0.1f));
		// Halo colours shade from red to blue: i = 0 gives (1, 0.5, 0, 0.6) and i = 10 gives about
		// (0.09, 0.5, 0.91, 0.6).
		applier.haloColors = Enumerable.Range(0, 11).Select(i => new Color(1 - i / 11f, 0.5f, i / 11f, 0.6f)).ToArray();
		// Eleven trails, Trail1 to Trail11, as children of the ball; BallCustomizationApplier
		// keeps only the selected one active.
		applier.trails = Enumerable.Range(1, 11).Select(i => Add<TrailRenderer>(Obj("Trail" + i, ball))).ToArray();
		// The sprite child ends up with both the SpriteRenderer set above and a UI2DSprite for
		// TextureRotator.
		Add<TextureRotator>(ball, t => t.ballTexture = Add<UI2DSprite>(look));
		Add<RubberBall>(ball, r => r.ballTransform = look.transform);
		var icon = Obj("BonusIcon", ball, 0, 0.3f);
		var fire = Add<FireballCollision>(Obj("FireballCollision", ball));
		// The fireball trigger, radius 0.16, sits just outside the ball's 0.15 collider; the
		// prediction trigger below has twice the ball's radius.
		Add<SphereCollider>(fire.gameObject, c => (c.radius, c.isTrigger) = (0.16f, true));
		Add<SphereCollider>(Obj("Prediction", ball), c => (c.radius, c.isTrigger) = (0.3f, true)).gameObject.AddComponent<PredictionScript>();
		// Bonus multipliers: speed 1.5 up and 0.7 down, scale 1.5 up and 0.6 down; the reference
		// points use the ball's 0.15 radius.
		Add<PlayerBehaviour>(ball, p => {
			(p.rightPlatform, p.topPlatform, p.leftPlatform, p.bottomPlatform, p.referancePoints, p.ballHalo) = (right, top, left, bottom, Points(ball, 0.15f), halo);
			(p.bonusFireballEffect, p.bonusBigBallEffect, p.bonusSpeedEffect, p.bonusTimeEffect) =
				(Hide(Obj("FireballEffect", ball)), Hide(Obj("BigBallEffect", ball)), Hide(Obj("SpeedEffect", ball)), Hide(Obj("TimeEffect", ball)));
			(p.bonusVelocityInc, p.bonusVelocityDec, p.bonusScaleInc, p.bonusScaleDec, p.timeForJump) = (1.5f, 0.7f, 1.5f, 0.6f, 0.5f);
			(p.spriteRotator, p.fireballCollisionManager) = (Add<SpriteRotator>(icon, s => s.bonusSprite = Add<UI2DSprite>(icon)), fire);
		});
		(gm.player, blocks.player, debug.PlayerBallGlow) = (ball, ball.transform, halo);
		var mini = Obj("MiniBall");
		Add<Rigidbody>(mini, r => r.useGravity = false);
		Add<SphereCollider>(mini, c => c.radius = 0.1f);
		// The mini ball keeps its starting points at -0.5 and 0.5 along x and its reference points
		// at its own 0.1 radius.
		Add<MiniBallBehaviour>(mini, m => {
			(m.ballStartVelocityX, m.referancePoints, m.ballTrail) = (2, Points(mini, 0.1f), Add<TrailRenderer>(Obj("Trail", mini)));
			m.fireballEffect = Hide(Obj("FireballEffect", mini));
			(m.startingPoint1, m.startingPoint2) = (Obj("StartingPoint1", mini, -0.5f).transform, Obj("StartingPoint2", mini, 0.5f).transform);
		});
		// One spawner is shared by the level manager and the bonus state manager through chained
		// assignment, and the mini ball prefab is made inside its callback.
		levels.miniBallSpawner = bonusState.miniBallSpawner = Add<MiniBallSpawner>(Obj("MiniBallSpawner", screen), s =>
			(s.rightPlatform, s.topPlatform, s.leftPlatform, s.bottomPlatform, s.miniBallPrefab) = (right, top, left, bottom, Engine.MakePrefab(mini)));
		// Three digit renderers, passed in order as the first, second and third digit of the
		// clock.
		var digits = Enumerable.Range(1, 3).Select(i => Add<SpriteRenderer>(Obj("TimeDigit" + i, screen))).ToArray();
		Ui<CoinLabel>("DiamondsLabel", screen, -0.8f, 0.9f, "0", set: c => c.amountLabel = c.GetComponent<UILabel>());
		Ui<ShopButton>("ShopButton", screen, -0.6f, 0.9f, set: b => b.InAppPane = inAppDiamonds);
		Ui<SweeperAmountUpdate>("SweeperAmount", screen, 0.8f, 0.9f, "0", set: s => s.amountLabel = s.GetComponent<UILabel>());
		// The block break counter draws through a GUIText, which show prints in quotes.
		Add<GUIText>(Obj("BlockBreakCounter", screen, 0, 0.9f)).gameObject.AddComponent<BlockBreakCounter>();
		levels.unlockedBonusAtLevel = Ui<UnlockedBonusAtLevel>("UnlockedBonus", screen, 0, 0.5f, set: u => {
			(u.positionMarkUp, u.positionMarkCenter, u.bonusIcons) = (Obj("MarkUp", u.gameObject, 0, 0.15f).transform, Obj("MarkCenter", u.gameObject).transform, bonusIcons);
			(u.unlocked1, u.unlocked2) = (Hide(Obj("Unlocked1", u.gameObject)), Hide(Obj("Unlocked2", u.gameObject, 0, -0.15f)));
			(u.bonusLabel1, u.bonusIcon1) = (Add<UILabel>(u.unlocked1), Add<UI2DSprite>(u.unlocked1));
			(u.bonusLabel2, u.bonusIcon2) = (Add<UILabel>(u.unlocked2), Add<UI2DSprite>(u.unlocked2));
		});
		var clock = Hide(Obj("GameTimeManagerObject"));
		// numbers holds Number0 to Number9, so index d is the sprite for digit d.
		Add<GameTimeManager>(clock, t => (t.GameOverPane, t.PausePane, t.numbers, t.digitFirstRenderer, t.digitSecondRenderer, t.digitThirdRenderer) =
			(over, pause, Enumerable.Range(0, 10).Select(i => S("Number" + i)).ToArray(), digits[0], digits[1], digits[2]));

		// PanelPlay: the menu shown at the start
		var play = Obj("PanelPlay");
		Add<MenuTextsTween>(Ui("Title", play, 0, 0.8f));
		Add<UISprite>(Obj("TitleBackground", play, 0, 0.8f), s => s.spriteName = "TitleBackground").gameObject.AddComponent<MenuTextsBackgroundTween>();
		// The play button gets four breakable menu blocks.
		MenuBlocks(Ui<MenuButton>("PlayButton", play, 0, 0.1f).gameObject, 4);
		Add<MenuButtonTween>(Ui<MenuButtonText>("PanelLevelSelection", play, -0.4f, -0.3f, "LEVELS", "BÖLÜMLER").gameObject, t => (t.tweenOrder, t.tweenAmount) = (1, 1.1f));
		Add<MenuButtonTween>(Ui<MenuButtonText>("CustomizeBall", play, 0.4f, -0.3f, "BALLS", "TOPLAR").gameObject, t => (t.tweenOrder, t.tweenAmount) = (2, 1.1f));
		Add<MenuAnchorButtonsTween>(Ui<MenuButtonText>("PanelMenu", play, 0.85f, 0.85f).gameObject, t => t.index = 1);
		Ui<TotalBlockBreakedLabel>("TotalBlockBreakedLabel", play, 0, 0.6f, "0", set: t => t.amountLabel = t.GetComponent<UILabel>());
		// Eleven slots 0.1 apart starting at x -0.5, so slot 11 sits at 0.5; slot i shows
		// ballSprites[i].
		Ui<BallSlots>("BallSlots", play, 0, -0.6f, set: s => s.slots = Enumerable.Range(0, 11).Select(i => {
			var g = Obj("BallSlot" + (i + 1), s.gameObject, -0.5f + 0.1f * i, 0);
			Add<SpriteRenderer>(g, r => r.sprite = ballSprites[i]);
			Add<BallSlotsTweenScale>(g, t => t.index = i);
			return g;
		}).ToArray());
		var neon = Obj("MenuNeonBallEmpty", play, 0, 0.1f);
		Add<RotateByAxis>(Obj("NeonRing", neon));
		Add<RotateByAxisInverted>(Obj("NeonRingInverted", neon));

		// PanelMenu: settings, links, shares, ads, languages
		var panelMenu = Hide(Obj("PanelMenu"));
		Ui("MenuTitle", panelMenu, 0, 0.85f, "SETTINGS", "AYARLAR");
		Ui<MenuButtonText>("5_Credits", panelMenu, -0.6f, 0.6f);
		Ui<MenuButtonText>("CustomizeBackground", panelMenu, 0.6f, 0.6f);
		Ui<SoundMuteButton>("SoundMuteButton", panelMenu, -0.2f, 0.6f, set: b => b.spriteRenderer = Add<UISprite>(b.gameObject));
		Ui<MusicMuteButton>("MusicMuteButton", panelMenu, 0.2f, 0.6f, set: b => b.spriteRenderer = Add<UISprite>(b.gameObject));
		// At four per line, the seven buttons below fill two rows: four, then three.
		var grid = Ui<UIGrid>("ButtonGrid", panelMenu, -0.45f, 0.3f, set: g => (g.cellWidth, g.cellHeight, g.maxPerLine) = (0.3f, 0.25f, 4));
		Add<GridRepositioner>(grid.gameObject, r => r.grid = grid);
		// Each grid button is an object named after its type and holding that type.
		foreach (var t in new[] { typeof(HighScores), typeof(CurrentScoreFacebookShare), typeof(CurrentScoreTwitterTweet), typeof(EveryplayWatchButton),
			typeof(TapJoyButton), typeof(AdMobButton), typeof(MoreGamesButton) })
			Obj(t.Name, grid.gameObject).AddComponent(t);
		// The language list starts hidden, and LanguageButton is given it as its target.
		var langs = Hide(Ui<UIPopupList>("LanguageSelection", panelMenu, 0, -0.3f).gameObject);
		Add<LanguageSelection>(langs);
		Ui<UIButtonActivate>("LanguageButton", panelMenu, -0.6f, -0.3f, "LANGUAGE", "DİL", b => b.target = langs);
		var reorder = Ui<UIButton>("ReorderButton", panelMenu, 0.6f, -0.3f);
		Add<BoxCollider>(reorder.gameObject);
		// Clicking the reorder button calls GridRepositioner.RepositionGrid through NGUI's onClick
		// list.
		EventDelegate.Add(reorder.onClick, GridRepositioner.RepositionGrid);
		Ui<ResetAll>("ResetAll", panelMenu, 0.6f, -0.6f);
		Ui<MenuButtonText>("PlayScreen", panelMenu, 0, -0.85f);

		// PanelLevelSelection: 12 slots a chapter; each slot tweens to 300 × its start (NGUI's 1/300 UI root), so it starts at layout/300
		var panelLevels = Hide(Obj("PanelLevelSelection"));
		Ui<GameLevelSelectionManager>("GameLevelSelectionManager", panelLevels, set: m => {
			(m.chapterSelectorNext, m.chapterSelectorPrevious) = (Ui<GameLevelSelectionNextChapter>("NextChapter", panelLevels, 0.8f).gameObject,
				Ui<GameLevelSelectionPreviousChapter>("PreviousChapter", panelLevels, -0.8f).gameObject);
			(m.levelThumbnailLocked, m.levelThumbnails, m.markLevelSelection, m.markLevelSelectionCurrent) = (S("LevelLocked"), Sprites("Level", 60), S("Mark"), S("MarkCurrent"));
			m.markLevelSelectionPrefab = Prefab<SpriteRenderer>("Mark");
			m.levelSelector = Enumerable.Range(0, 12).Select(i => {
				// Four columns by three rows, 0.3 apart: slot 6 (i = 5) is column 1, row 1, at
				// (-0.15, 0)/300.
				var g = Obj("LevelSlot" + (i + 1), panelLevels, (-0.45f + 0.3f * (i % 4)) / 300, (0.3f - 0.3f * (i / 4)) / 300);
				var sprite = Add<SpriteRenderer>(g);
				Add<LevelSelectionImagesTween>(g);
				return Add<GameLevelSelect>(g, s => s.levelSprite = sprite);
			}).ToArray();
			// The chapter arrows get two menu blocks each, like the shop arrows.
			MenuBlocks(m.chapterSelectorNext, 2);
			MenuBlocks(m.chapterSelectorPrevious, 2);
		});
		Ui<MenuButtonText>("PlayScreen", panelLevels, 0, -0.85f);

		// PanelCredits: pages, mail, team links, the credits art by language
		var credits = Hide(Obj("PanelCredits"));
		Ui<CreditsFacebookPage>("CreditsFacebookPage", credits, -0.5f, 0.5f);
		Ui<CreditsTwitterPage>("CreditsTwitterPage", credits, 0, 0.5f);
		Ui<CreditsFeedback>("CreditsFeedback", credits, 0.5f, 0.5f);
		Ui<MoreGamesButton>("MoreGamesButton", credits, 0, 0.3f);
		// Each of these three opens the url it is given.
		Ui<CreditsShowPage>("GFIcon", credits, -0.5f, -0.5f, set: p => p.url = "http://www.gf.example/");
		Ui<CreditsShowPage>("DesignLevelButton", credits, 0, -0.5f, set: p => p.url = "http://www.designlevel.example/");
		Ui<CreditsShowPage>("TeamMember", credits, 0.5f, -0.5f, set: p => p.url = "https://www.linkedin.com/in/team-member");
		Ui<LocalizeMeCredits>("CreditsArt", credits, set: c => c.creditsSprite = Add<UISprite>(c.gameObject));
		Ui<LocalizeMeCreditsGF>("CreditsGF", credits, 0, -0.3f, set: c => c.creditsSprite = Add<UISprite>(c.gameObject));
		Ui<MenuButtonText>("PlayScreen", credits, 0, -0.85f);

		// The ball shop and the background shop
		var shopBall = Hide(Obj("PanelCustomizeBall"));
		var balls = Obj("CustomizeBalls", shopBall, 0, 0.1f);
		var lockedAll = Obj("BallLockedLabelAll", shopBall, 0, -0.4f);
		var p1 = Shop(shopBall, balls, typeof(ShopButtonBuyBall), typeof(ShopButtonSelectBall));
		// CustomizeBall is wired to the parts Shop returned, indexed 0 to 6, plus the locked-ball
		// label made outside Shop.
		Add<CustomizeBall>(balls, c => {
			(c.ballPriceLabel, c.ballLevelRequiredLabel, c.ballisLockedLabelAll) = (Label("BallPrice", p1[0]), Label("LevelRequired", lockedAll), lockedAll);
			c.ballSpriteRenderer = Add<SpriteRenderer>(balls);
			(c.priceLabelAll, c.buttonBuy, c.buttonBuyNEM, c.buttonSelect) = (p1[0], p1[1], p1[2], p1[3]);
			(c.buttonSelected, c.buttonShopNext, c.buttonShopPrevious) = (p1[4], p1[5], p1[6]);
			(c.ballSprites, c.ballSpritesLocked, c.markPrefab) = (ballSprites, Sprites("Ball", 11, "Locked"), Prefab<SpriteRenderer>("BallMark", r => r.sprite = S("BallMark")));
		});
		var shopBack = Hide(Obj("PanelCustomizeBackground"));
		var backs = Obj("CustomizeBackground", shopBack, 0, 0.1f);
		// The background shop reuses Shop with its own buy and select types and five background
		// sprites.
		var p2 = Shop(shopBack, backs, typeof(ShopButtonBuyBackground), typeof(ShopButtonSelectBackground));
		Add<CustomizeBackground>(backs, c => {
			(c.backgroundPriceLabel, c.backgroundSpriteRenderer, c.backgroundSprites) = (Label("BackgroundPrice", p2[0]), Add<SpriteRenderer>(backs), Sprites("Background", 5));
			(c.priceLabelAll, c.buttonBuy, c.buttonBuyNEM, c.buttonSelect) = (p2[0], p2[1], p2[2], p2[3]);
			(c.buttonSelected, c.buttonShopNext, c.buttonShopPrevious) = (p2[4], p2[5], p2[6]);
		});

		(menu.PanelPlay, menu.PanelMenu, menu.PanelLevelSelection, menu.PanelCredits, menu.PanelCustomizeBall, menu.PanelCustomizeBackground) =
			(play, panelMenu, panelLevels, credits, shopBall, shopBack);
		(menu.GameScreen, menu.GameTimeManagerObject, menu.GameOverPane, menu.PausePane, menu.MenuNeonBallEmpty) = (screen, clock, over, pause, neon);
	}
}
