/*
 * Base for the scene tests: each instance resets the engine, points stored progress at a fresh
 * temporary file and loads the game scene, then drives it by clicks, keys and waits. The helpers
 * find objects by name, read labels, sprites and sounds, read the clock from its digit sprites and
 * capture console output. Dispose fails the test on any engine error.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads SceneGame as the start does, with its own stored progress, and drives it with the host's input.
public abstract class GameTest : IDisposable {
	/// <summary>
	/// Runs before any test code. HTTP clients that read either spelling of the proxy variable are
	/// sent to port 9 on the loopback address.
	/// </summary>
	[ModuleInitializer]
	internal static void KeepRequestsHere() {
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:9");
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
	}

	/// <summary>
	/// Each instance gets a new file name, so no test sees another's progress.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected GameTest() {
		Engine.Reset();
		// Set before the scene loads, so the scene reads this test's file.
		PlayerPrefs.FilePath = prefs;
		SceneGame.Register();
		Engine.LoadLevel("SceneGame");
		Engine.Wait(0.5f);
	}

	public void Dispose() {
		// The errors are copied before Reset. The assertion comes last, so the reset and the file
		// removal still run when it fails.
		var errors = Engine.Errors.ToList();
		Engine.Reset();
		File.Delete(prefs);
		Assert.Empty(errors);
	}

	protected static void Restart() {
		Engine.LoadLevel("SceneGame");
		Engine.Wait(0.5f);
	}

	protected static void Click(string name, float wait = 0.1f) {
		Assert.True(Engine.Click(name), "no active " + name);
		Engine.Wait(wait);
	}

	// The active one of that name first, as a tap finds it
	protected static GameObject Obj(string name) =>
		Engine.SceneObjects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault() ?? throw new Exception("no " + name);

	protected static bool Shown(string name) => Obj(name).activeInHierarchy;

	protected static string Label(string name) => Obj(name).GetComponent<UILabel>().text;

	protected static void Play() {
		Click("PlayButton", 4);
	}

	protected static string SpriteOf(string name) => Obj(name).GetComponent<SpriteRenderer>().sprite?.name;

	protected static AudioSource Sound(string name) => Obj(name).GetComponent<AudioSource>();

	// Stored progress written before the next start
	protected static void Seed(params (string key, int value)[] prefs) {
		foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
		Restart();
	}

	// What a level slot does when tapped
	protected static void StartLevel(int index, float wait = 4) {
		MenuManager.ButtonClicked("LevelSelection");
		BlocksManager.ForceInitLevel(index);
		Engine.Wait(wait);
	}

	protected static void Jump(float wait = 0.5f) {
		Engine.PressKey(KeyCode.Space);
		Engine.Wait(wait);
	}

	// The clock as its digit sprites show it
	protected static int Clock() => int.Parse(string.Concat(new[] { 3, 2, 1 }.Select(i => SpriteOf("TimeDigit" + i)?.Substring(6))));

	/// <summary>
	/// Gains the negative of the shown value, which takes the clock to zero.
	/// </summary>
	protected static void RunOutClock() {
		GameTimeManager.GainTime(-Clock());
		Engine.Wait(0.5f);
	}

	/// <summary>
	/// Console.Out is put back in finally, even when run throws.
	/// </summary>
	protected static string Output(Action run) {
		var old = Console.Out;
		var w = new StringWriter();
		Console.SetOut(w);
		try {
			run();
		} finally {
			Console.SetOut(old);
		}
		return w.ToString();
	}

	protected static int ActiveBlocks() => BlocksManager.instance.blocks.Cast<GameObject>().Count(b => b.activeSelf);
}
