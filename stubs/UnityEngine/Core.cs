// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int ids;
		internal readonly int id = ++ids;
		internal bool destroyed;
		string objName;
		public virtual string name { get => objName; set => objName = value; }

		static bool Dead(Object o) => o is null || o.destroyed;
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object x ? this == x : o is null && Dead(this);
		public override int GetHashCode() => id;
		public override string ToString() => name;

		public static Object Instantiate(Object o) => Clone(o, null, Quaternion.identity);
		public static Object Instantiate(Object o, Vector3 pos, Quaternion rot) => Clone(o, pos, rot);
		public static void Destroy(Object o, float t = 0) {
			if (o) Engine.destroys.Add((o, t <= 0 ? -1 : Engine.time + t));
		}

		static Object Clone(Object o, Vector3? pos, Quaternion rot) {
			var root = o as GameObject ?? ((Component)o).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			Engine.suspend++;
			var copy = CloneTree(root, null, map);
			copy.name = root.name + "(Clone)";
			if (pos != null) {
				copy.transform.position = pos.Value;
				copy.transform.rotation = rot;
			}
			foreach (var (src, dst) in map)
				if (dst is Component && !(dst is Transform)) CopyFields(src, dst, map);
			Engine.suspend--;
			foreach (var g in map.Values.OfType<GameObject>().ToList()) g.RefreshSelf();
			return map[o];
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map) {
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, activeSelfF = s.activeSelf };
			Transform st = s.transform, gt = g.transform;
			map[s] = g;
			map[st] = gt;
			(gt.localPosition, gt.localRotation, gt.localScale) = (st.localPosition, st.localRotation, st.localScale);
			if (parent != null) {
				gt.parentT = parent;
				parent.children.Add(gt);
			}
			foreach (var c in s.components.Where(c => !(c is Transform))) {
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var ch in st.children) CloneTree(ch.gameObject, gt, map);
			return g;
		}

		static object Remap(object v, Dictionary<Object, Object> map) => v is Object u && map.TryGetValue(u, out var m) ? m : v;

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map) {
			// Every instance field, private ones included, is copied down to Component; Unity's
			// Instantiate copies only serialized fields, so non-serialized private state in clones
			// differs here.
			for (var t = src.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var v = f.GetValue(src);
					if (v is Array a) {
						var c = (Array)a.Clone();
						if (a.Rank == 1 && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
							for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
						v = c;
					}
					f.SetValue(dst, Remap(v, map));
				}
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfF = true, asset;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag is assigned that is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			components.Add(transform = new Transform { gameObject = this });
			Engine.scene.Add(this);
		}

		public bool activeSelf => activeSelfF;
		public bool activeInHierarchy => activeSelfF && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);
		internal bool Live => !destroyed && !asset && activeInHierarchy;
		public void SetActive(bool v) {
			if (activeSelfF == v) return;
			activeSelfF = v;
			RefreshTree();
		}
		internal void RefreshSelf() {
			foreach (var c in components.ToArray()) {
				if (!Live && c is MonoBehaviour m) Engine.StopRoutines(m, null);
				c.Refresh();
			}
		}
		internal void RefreshTree() {
			RefreshSelf();
			foreach (var ch in transform.children.ToArray()) ch.gameObject.RefreshTree();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type t) => components.FirstOrDefault(t.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Component GetComponent(string type) => components.FirstOrDefault(c => {
			for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return true;
			return false;
		});
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t) {
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			components.Add(c);
			c.Refresh();
			return c;
		}
		public bool CompareTag(string t) => tag == t;
		public void SendMessage(string msg, object arg = null) {
			if (!Live) return;
			foreach (var c in components.ToArray().OfType<MonoBehaviour>()) if (c.live) Engine.Send(c, msg, arg);
		}

		/// <summary>
		/// Matches the exact name among live objects only; Unity's GameObject.Find also takes a
		/// slash-separated path.
		/// </summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.Live);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag && g.Live).ToArray();

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started, live;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		internal void Refresh() {
			if (Engine.suspend > 0 || destroyed) return;
			if (gameObject.Live && !awoken) {
				awoken = true;
				Engine.Send(this, "Awake");
			}
			bool want = gameObject.Live && !destroyed && (!(this is Behaviour b) || b.enabledF);
			if (want == live) return;
			live = want;
			Engine.Send(this, want ? "OnEnable" : "OnDisable");
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public Component GetComponent(string t) => gameObject.GetComponent(t);
		public bool CompareTag(string t) => gameObject.tag == t;
		public void SendMessage(string msg, object arg = null) => gameObject.SendMessage(msg, arg);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public GUIText guiText => GetComponent<GUIText>();
	}

	public class Behaviour : Component {
		internal bool enabledF = true;
		public bool enabled {
			get => enabledF;
			set {
				enabledF = value;
				Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator e) => Engine.StartRoutine(this, e, null);
		public Coroutine StartCoroutine(string method, object arg = null) => Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, method, arg), method);
		public void StopCoroutine(string method) => Engine.StopRoutines(this, method);
		public void StopAllCoroutines() => Engine.StopRoutines(this, null);
		public void Invoke(string method, float t) => Engine.invokes.Add((this, method, Engine.time + t, Time.frameCount));
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			// World position here is only the sum of the parents' positions; Unity also applies
			// each parent's rotation and scale, so rotated or scaled parents place children
			// differently here.
			get => parentT == null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT == null ? value : value - parentT.position;
		}
		public Quaternion rotation {
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
		public Transform parent { get => parentT; set => SetParent(value); }
		public void SetParent(Transform p, bool worldPositionStays = true) {
			var pos = position;
			parentT?.children.RemoveAll(c => ReferenceEquals(c, this));
			parentT = p;
			p?.children.Add(this);
			// Only the world position is kept when reparenting; Unity's SetParent with
			// worldPositionStays also keeps world rotation and scale.
			if (worldPositionStays) position = pos;
			gameObject.RefreshTree();
		}
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		/// <summary>
		/// Only direct children are searched, by exact name; Unity's Transform.Find also follows
		/// paths such as "a/b".
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float s) => seconds = s;
	}
	public sealed class Coroutine : YieldInstruction {
		internal IEnumerator it;
		internal MonoBehaviour owner;
		internal string method;
		internal bool done;
		internal object wait;
		internal int frame;
		internal double until;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type t) => type = t;
	}
	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menu) { }
	}
}
