// Stand-in for the game engine (UnityEngine): Rigidbody, colliders and the physics step (integration, overlap messages).
// Bodies are not pushed apart: overlaps only send OnTriggerEnter/Exit and OnCollisionEnter/Exit, as the engine's messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float drag;
	}

	public class Collider : Component
	{
		static int count;
		internal int id = ++count;

		public bool enabled = true;
		public bool isTrigger;

		// The body the collider moves with: on its object or a parent.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		internal override void OnCloned() { id = ++count; }

		internal static float MaxAbs(Vector3 v) { return Mathf.Max(Mathf.Abs(v.x), Mathf.Max(Mathf.Abs(v.y), Mathf.Abs(v.z))); }
	}

	// Scaled by the largest axis of the object's world scale.
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal float WorldRadius { get { return radius * MaxAbs(transform.lossyScale); } }
	}

	// Treated as axis-aligned in world space (the object's rotation is ignored).
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal Vector3 WorldHalf
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2f;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

		// Moves the bodies, then sends enter messages for new overlaps and exit messages for ended ones.
		internal static void Step(float dt)
		{
			var colliders = new List<Collider>();
			foreach (GameObject go in Loop.objects.ToList())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is Rigidbody body && !body.isKinematic)
					{
						if (body.useGravity) body.velocity += gravity * dt;
						body.velocity *= Mathf.Clamp01(1f - body.drag * dt);
						go.transform.position += body.velocity * dt;
					}
					if (c is Collider col && col.enabled) colliders.Add(col);
				}
			}

			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.id > b.id) (a, b) = (b, a);
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// The engine needs a body on one side; a solid contact needs one that is not kinematic.
					if (ra == null && rb == null || ra == rb) continue;
					if (!a.isTrigger && !b.isTrigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					if (!pairs.Contains((a, b))) entered.Add((a, b));
				}
			pairs = now;
			foreach (var (a, b) in entered) Send(a, b);
		}

		static void Send(Collider a, Collider b)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Loop.Broadcast(a.gameObject, "OnTriggerEnter", typeof(Collider), b);
				Loop.Broadcast(b.gameObject, "OnTriggerEnter", typeof(Collider), a);
				return;
			}
			Loop.Broadcast(a.gameObject, "OnCollisionEnter", typeof(Collision), new Collision { collider = b });
			Loop.Broadcast(b.gameObject, "OnCollisionEnter", typeof(Collision), new Collision { collider = a });
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
				return Vector3.Distance(sa.WorldCenter, sb.WorldCenter) <= sa.WorldRadius + sb.WorldRadius;
			if (a is BoxCollider ba && b is BoxCollider bb)
			{
				Vector3 d = ba.WorldCenter - bb.WorldCenter, h = ba.WorldHalf + bb.WorldHalf;
				return Mathf.Abs(d.x) <= h.x && Mathf.Abs(d.y) <= h.y && Mathf.Abs(d.z) <= h.z;
			}
			SphereCollider s = a as SphereCollider ?? b as SphereCollider;
			BoxCollider box = a as BoxCollider ?? b as BoxCollider;
			if (s == null || box == null) return false;
			Vector3 c = s.WorldCenter, bc = box.WorldCenter, half = box.WorldHalf;
			Vector3 closest = new Vector3(Mathf.Clamp(c.x, bc.x - half.x, bc.x + half.x), Mathf.Clamp(c.y, bc.y - half.y, bc.y + half.y), Mathf.Clamp(c.z, bc.z - half.z, bc.z + half.z));
			return Vector3.Distance(c, closest) <= s.WorldRadius;
		}
	}
}
