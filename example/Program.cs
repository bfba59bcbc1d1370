/*
 * Drives the game from a text script: it registers and loads the scene, runs one second, then
 * turns each command line on standard input into an Engine input call until quit or end of input.
 * Commands that change input are followed by the settling frames, while wait, show, unknown and
 * malformed commands skip them. Show prints the active scene tree with what each object shows or
 * plays.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

// The start: loads SceneGame and runs its frames between typed commands, one a line on standard input.
static class Program {
	const int Settle = 3; // frames run after every command but wait and show, so its effect shows
	const string Usage = "commands: click NAME, key Space|Escape, touch N, tilt X, gui TEXT, slider X, wait SECONDS, show [NAME], quit";

	static void Main() {
		Console.OutputEncoding = Encoding.UTF8;
		SceneGame.Register();
		Engine.LoadLevel("SceneGame");
		Engine.Wait(1);
		for (string line; (line = Console.ReadLine()) != null;) {
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without an echo, so scripts can
			// carry notes.
			if (line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			int sp = line.IndexOf(' ');
			// The command is the text before the first space and the argument is the trimmed rest,
			// so "gui  Start game" gives cmd gui and arg "Start game".
			string cmd = sp < 0 ? line : line.Substring(0, sp), arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			try {
				switch (cmd) {
				case "click":
					// GameObject.Find only returns active objects, so a hidden panel is reported
					// as missing instead of being clicked.
					if (GameObject.Find(arg) == null) Console.WriteLine("no active object " + arg);
					else Engine.Click(arg);
					break;
				case "key": Engine.PressKey(Enum.Parse<KeyCode>(arg, true)); break;
				case "touch": Engine.SetTouches(int.Parse(arg)); break;
				case "tilt": Engine.SetAcceleration(new Vector3(Num(arg), 0, 0)); break;
				case "gui": Engine.PressGui(arg); break;
				case "slider": Engine.SetSlider(Num(arg)); break;
				case "wait": Engine.Wait(Num(arg)); continue;
				case "show": Show(arg); continue;
				case "quit": Engine.Quit(); return;
				default: Console.WriteLine(Usage); continue;
				}
			} catch (Exception e) when (e is FormatException || e is ArgumentException) {
				// Unknown key names (ArgumentException from Enum.Parse) and bad numbers, an empty
				// argument included (FormatException), land here; any other exception still ends
				// the program.
				Console.WriteLine(Usage);
				continue;
			}
			Frames(Settle);
		}
		Engine.Quit();
	}

	static void Frames(int n) {
		for (int i = 0; i < n; i++) Engine.Frame();
	}
	static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);
	/// <summary>
	/// Rounds to three decimals and adds 0.0 so a negative zero prints as 0; 1.23456 gives "1.235"
	/// and 2 gives "2".
	/// </summary>
	static string F(float v) => (Math.Round(v, 3) + 0.0).ToString("0.###", CultureInfo.InvariantCulture);
	static string V(Vector3 v) => "(" + F(v.x) + ", " + F(v.y) + ")";

	// What the screen shows: the active objects under NAME (or all), with texts, sprites, positions, velocities, sounds
	static void Show(string name) {
		// With no name the roots are the active top-level objects; with a name every active object
		// so named is a root, so "show DiamondsLabel" prints each active copy.
		var roots = Engine.SceneObjects.Where(g => g.activeInHierarchy && (name == "" ? g.transform.parent == null : g.name == name)).ToList();
		if (roots.Count == 0) Console.WriteLine("no active object " + name);
		foreach (var g in roots) Print(g, 0);
	}

	static void Print(GameObject g, int depth) {
		if (!g.activeInHierarchy) return;
		var s = new StringBuilder(new string(' ', 2 * depth) + g.name + " " + V(g.transform.position));
		var t = g.transform;
		if (t.localScale != Vector3.one) s.Append(" scale " + (t.localScale.x == t.localScale.y ? F(t.localScale.x) : V(t.localScale)));
		// Angle about z taken from the quaternion, assuming a rotation about z only: 90° has z = w
		// ≈ 0.7071, Atan2 gives 45°, doubled to 90; below 0.5° nothing is printed.
		float rot = 2 * (float)Math.Atan2(t.rotation.z, t.rotation.w) * Mathf.Rad2Deg;
		if (Math.Abs(rot) > 0.5f) s.Append(" rot " + F(rot));
		foreach (var c in g.GetComponents<Component>()) {
			switch (c) {
			case UILabel l: s.Append(" \"" + l.text.Replace("\n", "\\n") + "\""); break;
			case GUIText l: s.Append(" \"" + l.text + "\""); break;
			case SpriteRenderer r: s.Append(" [" + (r.sprite ? r.sprite.name : "-") + (r.color.a < 1 ? " alpha " + F(r.color.a) : "") + "]"); break;
			case UISprite u: s.Append(" [" + u.spriteName + "]"); break;
			case UI2DSprite u: if (u.sprite2D) s.Append(" [" + u.sprite2D.name + "]"); break;
			case UITexture u: if (u.material) s.Append(" {" + u.material.name + "}"); break;
			// TrailRenderer is a Renderer, so this empty case keeps trails out of the material
			// output below.
			case TrailRenderer _: break;
			case Renderer r: if (r.material) s.Append(" {" + r.material.name + "}"); break;
			case UIPopupList p: s.Append(" list [" + string.Join(", ", p.items) + "] = " + p.value); break;
			case Rigidbody r: s.Append(" v" + V(r.velocity)); break;
			case Rigidbody2D r: s.Append(" v" + V(r.velocity)); break;
			case AudioSource a:
				if (a.isPlaying && a.clip) s.Append(" plays " + a.clip.name + " vol " + F(a.volume) + (a.pitch != 1 ? " pitch " + F(a.pitch) : ""));
				if (a.lastPlayed && a.lastPlayed != a.clip) s.Append(" last " + a.lastPlayed.name);
				if (a.mute) s.Append(" muted");
				break;
			}
		}
		Console.WriteLine(s);
		foreach (Transform c in t) Print(c.gameObject, depth + 1);
	}
}
