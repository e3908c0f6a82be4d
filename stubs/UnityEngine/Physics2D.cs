// Stand-in for Unity's 2D physics: bodies move by their velocity, circles and axis-aligned boxes
// overlap, triggers and collisions send their messages, solid colliders push bodies out; and the
// OnMouseDown that a click on a collider sends. A plain stand-in, not a physics engine. All layers
// collide but the pairs that the project's layer matrix (set by the host) ignores.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		/// <summary>
		/// Velocity is all a body has: no gravity, mass or drag act on it, whereas Unity's
		/// Rigidbody2D falls under gravity by default.
		/// </summary>
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class SliderJoint2D : Behaviour
	{
		public Vector2 anchor;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		// A collider's shape in the world: a circle (radius > 0) or a box (half sizes).
		struct Shape
		{
			public Vector2 c;
			public float r, hx, hy;
		}

		static Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) { ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2))); }

		static Shape ShapeOf(Component col)
		{
			Transform t = col.transform;
			Vector3 s = t.lossyScale;
			if (col is CircleCollider2D)
				return new Shape { c = t.position, r = ((CircleCollider2D)col).radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)) };
			Vector2 center = col is BoxCollider2D ? ((BoxCollider2D)col).center : (Vector2)((BoxCollider)col).center;
			Vector2 size = col is BoxCollider2D ? ((BoxCollider2D)col).size : (Vector2)((BoxCollider)col).size;
			float w = Math.Abs(size.x * s.x) / 2, h = Math.Abs(size.y * s.y) / 2;
			// Boxes stay axis-aligned: a turn between 45 and 135 degrees (mod 180) swaps width and
			// height and any other turn is ignored, while Unity rotates the box exactly; for
			// example a 2×1 box turned 90° becomes 1×2.
			float z = t.rotation.eulerAngles.z % 180;
			if (z > 45 && z < 135) { float k = w; w = h; h = k; }
			return new Shape { c = t.TransformPoint(center), hx = w, hy = h };
		}

		// How far a must move to leave b (zero when apart), and the contact point.
		static bool Overlap(Shape a, Shape b, out Vector2 push, out Vector2 point)
		{
			push = point = Vector2.zero;
			if (a.r > 0 && b.r > 0)
			{
				Vector2 d = a.c - b.c;
				float m = d.magnitude, depth = a.r + b.r - m;
				if (depth <= 0) return false;
				Vector2 n = m > 1e-5f ? d / m : new Vector2(1, 0);
				push = n * depth;
				point = b.c + n * b.r;
				return true;
			}
			if (a.r > 0 || b.r > 0)
			{
				bool circleIsA = a.r > 0;
				Shape c = circleIsA ? a : b, box = circleIsA ? b : a;
				Vector2 near = new Vector2(Math.Max(box.c.x - box.hx, Math.Min(c.c.x, box.c.x + box.hx)), Math.Max(box.c.y - box.hy, Math.Min(c.c.y, box.c.y + box.hy)));
				Vector2 d = c.c - near;
				float m = d.magnitude;
				Vector2 n;
				float depth;
				if (m > 1e-5f) { if (m >= c.r) return false; n = d / m; depth = c.r - m; }
				else
				{
					float dx = box.hx - Math.Abs(c.c.x - box.c.x), dy = box.hy - Math.Abs(c.c.y - box.c.y);
					n = dx < dy ? new Vector2(Math.Sign(c.c.x - box.c.x + 1e-6f), 0) : new Vector2(0, Math.Sign(c.c.y - box.c.y + 1e-6f));
					depth = c.r + Math.Min(dx, dy);
				}
				push = circleIsA ? n * depth : -n * depth;
				point = near;
				return true;
			}
			float ox = a.hx + b.hx - Math.Abs(a.c.x - b.c.x), oy = a.hy + b.hy - Math.Abs(a.c.y - b.c.y);
			if (ox <= 0 || oy <= 0) return false;
			push = ox < oy ? new Vector2(a.c.x < b.c.x ? -ox : ox, 0) : new Vector2(0, a.c.y < b.c.y ? -oy : oy);
			point = (a.c + b.c) / 2;
			return true;
		}

		// The body a collider belongs to: on its own object or the nearest parent, as in Unity.
		static Rigidbody2D Body(Component c) { return c.gameObject.GetComponentInParent<Rigidbody2D>(); }

		// A component whose object, or a parent of it, waits to be destroyed takes no further part.
		static bool Live(Component c)
		{
			if (c == null || c.destroyPending) return false;
			for (Transform t = c.transform; t != null; t = t.parent) if (t.gameObject.destroyPending) return false;
			return c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled) && (!(c is Collider) || ((Collider)c).enabled);
		}

		static void Send(GameObject g, string message, object arg)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Engine.Message(c, message, arg);
		}

		static void Drop(Rigidbody2D body, Vector2 push)
		{
			Vector2 n = push.normalized;
			float into = Vector2.Dot(body.velocity, n);
			// Only the velocity into the surface is removed, with no bounce or friction, unlike
			// Unity's physics materials.
			if (into < 0) body.velocity = body.velocity - n * into;
		}

		// One fixed step.
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			List<Collider2D> cols = new List<Collider2D>();
			foreach (GameObject g in Engine.scene)
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
				if (rb != null) g.transform.position = g.transform.position + (Vector3)(rb.velocity * dt);
				foreach (Component c in g.components) if (c is Collider2D && Live(c)) cols.Add((Collider2D)c);
			}
			Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject || !Live(a) || !Live(b)) continue;
					Rigidbody2D ra = Body(a), rb = Body(b);
					if ((ra == null && rb == null) || ra == rb) continue;
					if (ignored.Contains((Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)))) continue;
					Vector2 push, point;
					if (!Overlap(ShapeOf(a), ShapeOf(b), out push, out point)) continue;
					var key = (a, b);
					bool trigger = a.isTrigger || b.isTrigger;
					bool was;
					bool seen = touching.TryGetValue(key, out was) && was == trigger;
					now[key] = trigger;
					if (trigger)
					{
						if (!seen) { Send(a.gameObject, "OnTriggerEnter2D", b); Send(b.gameObject, "OnTriggerEnter2D", a); }
						Send(a.gameObject, "OnTriggerStay2D", b); Send(b.gameObject, "OnTriggerStay2D", a);
						continue;
					}
					float share = ra != null && rb != null ? 0.5f : 1f;
					if (ra != null) { ra.transform.position = ra.transform.position + (Vector3)(push * share); Drop(ra, push); }
					if (rb != null) { rb.transform.position = rb.transform.position - (Vector3)(push * share); Drop(rb, -push); }
					ContactPoint2D[] contacts = { new ContactPoint2D { point = point } };
					Collision2D toA = new Collision2D { gameObject = b.gameObject, contacts = contacts };
					Collision2D toB = new Collision2D { gameObject = a.gameObject, contacts = contacts };
					if (!seen) { Send(a.gameObject, "OnCollisionEnter2D", toA); Send(b.gameObject, "OnCollisionEnter2D", toB); }
					Send(a.gameObject, "OnCollisionStay2D", toA); Send(b.gameObject, "OnCollisionStay2D", toB);
				}
			// Only trigger contacts send an exit; a solid contact that ends sends no
			// OnCollisionExit2D, which Unity would send.
			foreach (var old in touching)
				if (old.Value && (!now.ContainsKey(old.Key) || !now[old.Key]))
				{
					Send(old.Key.Item1.gameObject, "OnTriggerExit2D", old.Key.Item2);
					Send(old.Key.Item2.gameObject, "OnTriggerExit2D", old.Key.Item1);
				}
			touching = now;
		}

		// The left button went down: the nearest collider under the pointer gets OnMouseDown.
		internal static void MouseDown()
		{
			Component best = UnderPointer();
			if (best != null) Send(best.gameObject, "OnMouseDown", null);
		}

		public static bool AnyColliderUnderPointer() { return UnderPointer() != null; }

		static Component UnderPointer()
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			Vector2 p = cam.ScreenToWorldPoint(Input.mousePosition);
			Shape dot = new Shape { c = p, hx = 1e-4f, hy = 1e-4f };
			Component best = null;
			foreach (GameObject g in Engine.scene.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					if (!(c is Collider2D || c is Collider) || !Live(c) || !g.components.Exists(b => b is MonoBehaviour && Engine.FindMethod(b.GetType(), "OnMouseDown") != null)) continue;
					Vector2 push, point;
					if (Overlap(dot, ShapeOf(c), out push, out point) && (best == null || c.transform.position.z < best.transform.position.z)) best = c;
				}
			}
			return best;
		}
	}
}
