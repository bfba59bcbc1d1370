// Stand-in for the Unity engine's physics (UnityEngine): rigidbodies moved by velocity, box/sphere colliders with enter events, OverlapSphere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<long> pairs = new HashSet<long>();

		static IEnumerable<Component> Live() => Engine.scene.Where(g => g.Live).SelectMany(g => g.components).ToList();

		/// <summary>
		/// Bodies move by velocity and gravity only, and drag, mass, spin and contact response are
		/// ignored, so colliding bodies pass through each other, unlike in Unity.
		/// </summary>
		internal static void Step(float dt) {
			var live = Live();
			foreach (var rb in live.OfType<Rigidbody>()) if (!rb.isKinematic) {
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.transform.position += rb.velocity * dt;
			}
			// Rigidbody2D gets no gravity here, though Unity's 2D bodies fall by default.
			foreach (var rb in live.OfType<Rigidbody2D>()) rb.transform.position += (Vector3)(rb.velocity * dt);
			var cols = live.OfType<Collider>().Where(c => c.enabled).ToArray();
			var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
			var now = new HashSet<long>();
			var enters = new List<(Collider a, Collider b, bool trigger)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++) {
					Collider a = cols[i], b = cols[j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (ReferenceEquals(a.gameObject, b.gameObject) || !trigger && bodies[i] == null && bodies[j] == null || !Overlap(a, b)) continue;
					long key = (long)Math.Min(a.id, b.id) << 32 | (uint)Math.Max(a.id, b.id);
					if (now.Add(key) && !pairs.Contains(key)) enters.Add((a, b, trigger));
				}
			pairs = now;
			// Only enter messages are sent; Unity also sends Stay and Exit messages.
			foreach (var (a, b, trigger) in enters) {
				if (!a.enabled || !b.enabled || !a.gameObject.Live || !b.gameObject.Live) continue;
				a.gameObject.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision(a, b));
				b.gameObject.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision(b, a));
			}
		}

		static bool Overlap(Collider a, Collider b) {
			if (a is SphereCollider sa && b is SphereCollider sb) return Vector3.Distance(sa.bounds.center, sb.bounds.center) <= sa.WorldRadius + sb.WorldRadius;
			if (a is SphereCollider s) return Reaches(b, s.bounds.center, s.WorldRadius);
			if (b is SphereCollider t) return Reaches(a, t.bounds.center, t.WorldRadius);
			return a.bounds.Intersects(b.bounds);
		}
		static bool Reaches(Collider c, Vector3 p, float r) => (c.bounds.ClosestPoint(p) - p).sqrMagnitude <= r * r;

		public static Collider[] OverlapSphere(Vector3 center, float radius, int layerMask = -1) =>
			Live().OfType<Collider>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && Reaches(c, center, radius)).ToArray();
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) => (this.center, this.size) = (center, size);
		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Intersects(Bounds o) => min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		public Vector3 ClosestPoint(Vector3 p) => Vector3.Max(min, Vector3.Min(max, p));
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void AddForce(Vector3 f) => velocity += f * (0.02f / mass);
		public void AddTorque(Vector3 t) => angularVelocity += t * (0.02f / mass);
		public void AddExplosionForce(float force, Vector3 at, float radius) {
			var d = position - at;
			if (d.magnitude <= radius) AddForce(d.normalized * force * (1 - d.magnitude / radius));
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public abstract class Collider : Component {
		public bool enabled = true, isTrigger;
		public abstract Bounds bounds { get; }
		public Rigidbody attachedRigidbody {
			get {
				for (var t = transform; t != null; t = t.parentT) if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
				return null;
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// Box bounds stay axis-aligned whatever the rotation, while Unity's box colliders turn
		/// with the transform.
		/// </summary>
		public override Bounds bounds {
			get {
				var s = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(center, s), Abs(Vector3.Scale(size, s)));
			}
		}
		static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal float WorldRadius {
			get {
				var s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
		public override Bounds bounds => new Bounds(transform.position + Vector3.Scale(center, transform.lossyScale), Vector3.one * 2 * WorldRadius);
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public readonly Collider collider;
		public readonly ContactPoint[] contacts;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.attachedRigidbody;
		internal Collision(Collider self, Collider other) {
			collider = other;
			contacts = new[] { new ContactPoint { point = other.bounds.ClosestPoint(self.bounds.center) } };
		}
	}
}
