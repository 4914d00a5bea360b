// Stand-in for the Unity engine's physics (not Unity's code): every collider is a box centred on its transform,
// rotation ignored; rays, landing on a box below, and contact messages between hierarchies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Behaviour {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other) {
			Vector3 d = transform.position - other.transform.position;
			for (int i = 0; i < 3; i++) if (Math.Abs(d[i]) >= (size[i] + other.size[i]) / 2 - 1e-4f) return false;
			return true;
		}
		internal Transform root { get { Transform t = transform; while (t.parent != null) t = t.parent; return t; } }
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider {
		// Moves, and stops on the top of a solid box below.
		public CollisionFlags Move(Vector3 motion) {
			Vector3 from = transform.position, to = from + motion;
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider c in Physics.Colliders().Where(c => !c.isTrigger && c.root != root)) {
				float top = c.transform.position.y + c.size.y / 2;
				Vector3 resting = new Vector3(to.x, top + size.y / 2, to.z);
				bool across = Math.Abs(resting.x - c.transform.position.x) < (size.x + c.size.x) / 2 && Math.Abs(resting.z - c.transform.position.z) < (size.z + c.size.z) / 2;
				if (motion.y <= 0 && across && top <= from.y - size.y / 2 + 1e-3f && top > to.y - size.y / 2) {
					to.y = resting.y;
					flags = CollisionFlags.Below;
				}
			}
			transform.position = to;
			return flags;
		}
	}

	public class Collision { }

	public struct RaycastHit {
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics {
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static List<Collider> Colliders() {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		// The nearest solid box along the ray within the distance, skipping boxes that hold the ray's origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = distance;
			foreach (Collider c in Colliders().Where(c => !c.isTrigger)) {
				Vector3 centre = c.transform.position;
				float enter = 0, exit = float.MaxValue;
				int axis = -1;
				for (int i = 0; i < 3; i++) {
					float low = centre[i] - c.size[i] / 2 - origin[i], high = centre[i] + c.size[i] / 2 - origin[i];
					if (Math.Abs(d[i]) < 1e-7f) { if (low > 0 || high < 0) exit = -1; continue; }
					float t1 = low / d[i], t2 = high / d[i];
					if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); axis = i; }
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (axis < 0 || enter > exit || enter > nearest) continue;
				nearest = enter;
				float[] n = new float[3];
				n[axis] = d[axis] > 0 ? -1 : 1;
				hit = new RaycastHit { point = origin + d * enter, normal = new Vector3(n[0], n[1], n[2]), transform = c.transform };
			}
			return hit.transform != null;
		}

		// When two boxes of different hierarchies start to overlap: OnTriggerEnter to both if either is a trigger,
		// else OnCollisionEnter.
		internal static void Contacts() {
			List<Collider> all = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (a.root == b.root || !a.Overlaps(b)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					Engine.SendToObject(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)b : new Collision());
					Engine.SendToObject(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)a : new Collision());
				}
			touching = now;
		}
	}
}
