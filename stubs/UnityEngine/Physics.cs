// Stand-in for the engine's physics: rigidbodies move by their velocity, boxes report overlaps and rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Quaternion r = transform.rotation;
			// Size ignores the transform's scale, and a rotated box is treated as the axis-aligned
			// box around it; Unity scales the box and tests its true orientation.
			Vector3 c = transform.position + r * center, e = Vector3.zero;
			foreach (var axis in new[] { new Vector3(size.x, 0, 0), new Vector3(0, size.y, 0), new Vector3(0, 0, size.z) })
			{
				Vector3 a = r * axis / 2;
				e += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
			}
			min = c - e;
			max = c + e;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes() => Host.components.OfType<BoxCollider>().Where(b => b.gameObject.activeInHierarchy).ToList();

		static Rigidbody Body(Collider c)
		{
			for (var t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
			return null;
		}

		internal static void Step(float dt)
		{
			// Bodies move only by their velocity, with no gravity and no push-back on contact,
			// unlike a default Unity Rigidbody.
			foreach (var rb in Host.components.OfType<Rigidbody>().Where(r => !r.isKinematic && r.gameObject.activeInHierarchy).ToList())
				rb.transform.position += rb.velocity * dt;
			var boxes = Boxes();
			var bodies = boxes.Select(Body).ToList();
			var min = new Vector3[boxes.Count];
			var max = new Vector3[boxes.Count];
			for (int i = 0; i < boxes.Count; i++)
				boxes[i].Bounds(out min[i], out max[i]);
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((bodies[i] != null || bodies[j] != null) && bodies[i] != bodies[j] && min[i].x < max[j].x && min[j].x < max[i].x
						&& min[i].y < max[j].y && min[j].y < max[i].y && min[i].z < max[j].z && min[j].z < max[i].z)
						now.Add((boxes[i], boxes[j]));
			foreach (var (a, b) in now.Except(touching).ToList())
				if (a.isTrigger || b.isTrigger) { Tell(a, b, "OnTriggerEnter", b); Tell(b, a, "OnTriggerEnter", a); }
				else { Tell(a, b, "OnCollisionEnter", new Collision { gameObject = b.gameObject }); Tell(b, a, "OnCollisionEnter", new Collision { gameObject = a.gameObject }); }
			// Solid contacts send no OnCollisionExit here, unlike Unity.
			foreach (var (a, b) in touching.Except(now).ToList())
				if (a.isTrigger || b.isTrigger) { Tell(a, b, "OnTriggerExit", b); Tell(b, a, "OnTriggerExit", a); }
			touching = now;
		}

		static void Tell(BoxCollider self, BoxCollider other, string message, object arg)
		{
			if (self.destroyed || other.destroyed) return;
			Host.Send(self.gameObject, message, arg);
			var rb = Body(self);
			if (rb != null && rb.gameObject != self.gameObject) Host.Send(rb.gameObject, message, arg);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (var box in Boxes().Where(b => !b.isTrigger))
			{
				box.Bounds(out var min, out var max);
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int k = 0; k < 3; k++)
				{
					float o = origin[k], v = d[k], lo = min[k], hi = max[k];
					inside &= o >= lo && o <= hi;
					if (Math.Abs(v) < 1e-9) { if (o < lo || o > hi) far = -1; continue; }
					float t0 = (lo - o) / v, t1 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t0, t1));
					far = Math.Min(far, Math.Max(t0, t1));
				}
				if (!inside && near <= far && near < hit.distance)
					hit = new RaycastHit { collider = box, distance = near };
			}
			return hit.collider != null;
		}
	}
}
