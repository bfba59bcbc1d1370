// Stand-in for the Unity engine's player loop (UnityEngine): scenes, frames, messages, coroutines, Invoke and Destroy, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<(Action a, int frame)> laters = new List<(Action, int)>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour b, string m, double due, int frame)> invokes = new List<(MonoBehaviour, string, double, int)>();
		internal static readonly List<(Object o, double due)> destroys = new List<(Object, double)>();
		internal static int suspend;
		internal static double time;
		static bool inFrame;
		static string pendingLoad;
		public static readonly List<Exception> Errors = new List<Exception>();

		public static IEnumerable<GameObject> SceneObjects => scene.Where(g => !g.destroyed).ToList();

		public static void RegisterScene(string name, Action build) {
			if (!builders.ContainsKey(name)) sceneNames.Add(name);
			builders[name] = build;
		}

		public static void LoadLevel(int index) => LoadLevel(sceneNames[index]);
		public static void LoadLevel(string name) {
			if (inFrame) {
				pendingLoad = name;
				return;
			}
			Unload();
			Application.loadedLevel = sceneNames.IndexOf(name);
			Application.loadedLevelName = name;
			suspend++;
			try {
				builders[name]();
			} finally {
				suspend--;
			}
			foreach (var g in scene.ToList()) g.RefreshSelf();
		}

		public static GameObject MakePrefab(GameObject root) {
			root.asset = true;
			scene.RemoveAll(g => ReferenceEquals(g, root));
			foreach (var c in root.transform.children) MakePrefab(c.gameObject);
			return root;
		}

		public static void Frame() {
			inFrame = true;
			Time.frameCount++;
			// deltaTime is always 0.02 seconds times timeScale here, unlike Unity, where it
			// follows the measured time of each frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			Input.Advance(Time.timeScale > 0);
			var due = laters.Where(l => l.frame <= Time.frameCount).ToList();
			laters.RemoveAll(l => l.frame <= Time.frameCount);
			foreach (var l in due) Guard(l.a);
			foreach (var c in Behaviours()) if (c.live && !c.started) {
				c.started = true;
				Send(c, "Start");
			}
			if (Time.timeScale > 0) {
				// FixedUpdate and the physics step run exactly once per frame here, and not at all
				// while timeScale is zero; Unity runs them zero or more times per frame to keep a
				// fixed step.
				Pass("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Pass("Update");
			Pass("LateUpdate");
			// Coroutines resume after LateUpdate here, whereas Unity resumes yield null and
			// WaitForSeconds after Update and before LateUpdate.
			foreach (var r in routines.ToList()) if (!r.done && Ready(r)) Step(r);
			routines.RemoveAll(r => r.done);
			var inv = invokes.Where(i => time >= i.due - 1e-5 && Time.frameCount > i.frame).ToList();
			invokes.RemoveAll(inv.Contains);
			foreach (var i in inv) if (i.b) Call(i.b, i.m, null);
			GUI.BeginPass();
			Pass("OnGUI");
			GUI.EndPass();
			var dead = destroys.Where(d => d.due <= time + 1e-5).ToList();
			destroys.RemoveAll(dead.Contains);
			foreach (var d in dead) Kill(d.o);
			Input.EndFrame();
			inFrame = false;
			if (pendingLoad != null) {
				var n = pendingLoad;
				pendingLoad = null;
				LoadLevel(n);
			}
		}

		public static void Wait(float seconds) {
			for (int i = 0, n = (int)Math.Round(seconds / 0.02f); i < n; i++) Frame();
		}
		public static void Later(Action action, int frames = 1) => laters.Add((action, Time.frameCount + frames));
		public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
		public static void SetTouches(int fingers) => Input.fingers = fingers;
		public static void SetAcceleration(Vector3 a) => Input.acceleration = a;
		public static void PressGui(string text) => GUI.pending.Add(text);
		public static void SetSlider(float value) => GUI.slider = value;
		public static bool Click(string name) {
			var g = GameObject.Find(name);
			g?.SendMessage("OnClick");
			return g is object;
		}
		public static void Quit() {
			foreach (var c in Behaviours()) if (c.live) Send(c, "OnApplicationQuit");
		}
		public static void Reset() {
			Unload();
			Errors.Clear();
			time = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			inFrame = false;
			pendingLoad = null;
			suspend = 0;
			Input.Reset();
			GUI.pending.Clear();
			GUI.slider = null;
			PlayerPrefs.cache = null;
			Social.Reset();
		}

		static void Unload() {
			foreach (var g in scene.Where(g => g.transform.parentT == null).ToList()) Kill(g);
			scene.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			laters.Clear();
			Physics.pairs.Clear();
		}

		static List<MonoBehaviour> Behaviours() => scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		static void Pass(string msg) {
			foreach (var c in Behaviours()) if (c.live && c.started) Send(c, msg);
		}

		internal static void Kill(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (var ch in g.transform.children.ToList()) Kill(ch.gameObject);
				foreach (var c in g.components.ToList()) Kill(c);
				g.destroyed = true;
				scene.RemoveAll(x => ReferenceEquals(x, g));
				g.transform.parentT?.children.RemoveAll(x => ReferenceEquals(x, g.transform));
			} else if (o is Component c) {
				if (c.live) {
					c.live = false;
					Send(c, "OnDisable");
				}
				if (c.awoken) Send(c, "OnDestroy");
				c.destroyed = true;
				if (c is MonoBehaviour m) StopRoutines(m, null);
				if (!(c is Transform)) c.gameObject.components.RemoveAll(x => ReferenceEquals(x, c));
			} else o.destroyed = true;
		}

		internal static void Send(Component c, string msg, object arg = null) {
			if (c is MonoBehaviour b && Call(b, msg, arg) is IEnumerator e) StartRoutine(b, e, null);
		}

		internal static object Call(object target, string name, object arg) {
			var t = target.GetType();
			if (!methods.TryGetValue((t, name), out var m)) {
				for (var b = t; b != null && m == null; b = b.BaseType)
					m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(t, name)] = m;
			}
			if (m == null) return null;
			var ps = m.GetParameters();
			try {
				return m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
			} catch (Exception e) {
				Report(e is TargetInvocationException ti ? ti.InnerException : e);
				return null;
			}
		}

		static void Guard(Action a) {
			try {
				a();
			} catch (Exception e) {
				Report(e);
			}
		}
		static void Report(Exception e) {
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator e, string method) {
			if (e == null) return null;
			if (!b.gameObject.Live) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
				return null;
			}
			var r = new Coroutine { it = e, owner = b, method = method };
			routines.Add(r);
			Step(r);
			return r;
		}
		internal static void StopRoutines(MonoBehaviour b, string method) {
			foreach (var r in routines) if (ReferenceEquals(r.owner, b) && (method == null || r.method == method)) r.done = true;
		}
		static void Step(Coroutine r) {
			bool more;
			try {
				more = r.it.MoveNext();
			} catch (Exception e) {
				Report(e);
				more = false;
			}
			if (!more) {
				r.done = true;
				return;
			}
			r.wait = r.it.Current;
			r.frame = Time.frameCount;
			if (r.wait is WaitForSeconds w) r.until = time + w.seconds;
		}
		static bool Ready(Coroutine r) => Time.frameCount > r.frame && r.wait switch {
			WaitForSeconds _ => time >= r.until - 1e-5,
			WWW w => w.isDone,
			Coroutine c => c.done,
			_ => true
		};
	}

	public static class Time {
		/// <summary>
		/// Time.time only adds up the fixed scaled steps of Frame, so it moves 0.02 per frame
		/// whatever the wall clock does, unlike Unity, where it follows real elapsed time.
		/// </summary>
		public static float time => (float)Engine.time;
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}
}
