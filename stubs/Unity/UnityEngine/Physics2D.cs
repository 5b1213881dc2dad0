// Stands in for the Unity engine's 2D physics, small: bodies fall under gravity and rest on top of solid
// colliders; colliders are boxes lined up with the axes in world space; collision and trigger messages
// (Enter, Stay, Exit) reach the scripts of both objects. Also the 3D Collider type, which the scripts
// name but this 2D game never hits.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		/// <summary>The body on this object or the nearest parent.</summary>
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; !(t is null); t = t.parent)
				{
					Rigidbody2D rb = t.gameObject.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		/// <summary>Lower-left and upper-right corners of the box in world space.</summary>
		internal virtual void Bounds(out Vector2 min, out Vector2 max)
		{
			min = max = transform.TransformPoint(offset);
		}

		internal void BoxBounds(Vector2 half, out Vector2 min, out Vector2 max)
		{
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = new Vector2(float.MinValue, float.MinValue);
			for (int i = 0; i < 4; i++)
			{
				Vector2 corner = offset + new Vector2(i % 2 == 0 ? -half.x : half.x, i < 2 ? -half.y : half.y);
				Vector2 p = transform.TransformPoint(corner);
				min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
				max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override void Bounds(out Vector2 min, out Vector2 max)
		{
			BoxBounds(size / 2f, out min, out max);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override void Bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
			Vector2 c = transform.TransformPoint(offset);
			min = c - new Vector2(r, r);
			max = c + new Vector2(r, r);
		}
	}

	/// <summary>What OnCollision*2D is told: the other object.</summary>
	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Collider : Component
	{
	}

	public static class Physics2D
	{
		private static readonly Vector2 gravity = new Vector2(0f, -9.81f);

		private const float Touch = 0.005f;
		// Like Box2D, a body found deep inside a collider is moved out by at most this much a step.
		private const float MaxCorrection = 0.2f;

		private struct Contact
		{
			public Collider2D a, b;
			public bool trigger;
		}

		private static Dictionary<(Collider2D, Collider2D), Contact> contacts = new Dictionary<(Collider2D, Collider2D), Contact>();

		internal static void Reset()
		{
			contacts.Clear();
		}

		private static List<Collider2D> LiveColliders()
		{
			var list = new List<Collider2D>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is Collider2D col && col.enabled && !col.destroyed) list.Add(col);
			}
			return list;
		}

		/// <summary>One step: move the bodies, rest falling ones on solid colliders, then send the messages.</summary>
		internal static void Step(float dt)
		{
			List<Collider2D> colliders = LiveColliders();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody2D rb = go.activeInHierarchy ? go.GetComponent<Rigidbody2D>() : null;
				if (rb == null) continue;
				if (!rb.isKinematic) rb.velocity += gravity * rb.gravityScale * dt;
				var own = colliders.FindAll(c => !c.isTrigger && c.attachedRigidbody == rb);
				var before = new Dictionary<Collider2D, Vector2>();
				foreach (Collider2D c in own)
				{
					c.Bounds(out Vector2 min, out Vector2 max);
					before[c] = min;
				}
				rb.transform.position += (Vector3)(rb.velocity * dt);
				if (rb.isKinematic) continue;
				foreach (Collider2D mine in own)
					foreach (Collider2D other in colliders)
						if (!other.isTrigger && other.attachedRigidbody != rb) Resolve(rb, mine, before[mine].y, other);
			}
			SendMessages(colliders);
		}

		// Pushes the body out of a solid collider: on top when it came from above (even past a thin one
		// within the step), else along the shallower overlap, a little each step.
		private static void Resolve(Rigidbody2D rb, Collider2D mine, float bottomBefore, Collider2D other)
		{
			mine.Bounds(out Vector2 a0, out Vector2 a1);
			other.Bounds(out Vector2 b0, out Vector2 b1);
			if (a1.x <= b0.x || a0.x >= b1.x) return;
			Vector2 push = Vector2.zero;
			if (bottomBefore >= b1.y - Touch && a0.y < b1.y)
			{
				push.y = b1.y - a0.y;
			}
			else
			{
				if (a1.y <= b0.y || a0.y >= b1.y) return;
				float left = a1.x - b0.x, right = b1.x - a0.x, down = a1.y - b0.y, up = b1.y - a0.y;
				float px = left < right ? -left : right, py = down < up ? -down : up;
				px = Mathf.Clamp(px, -MaxCorrection, MaxCorrection);
				py = Mathf.Clamp(py, -MaxCorrection, MaxCorrection);
				if (Mathf.Abs(py) <= Mathf.Abs(px)) push.y = py;
				else push.x = px;
			}
			rb.transform.position += (Vector3)push;
			if (push.y > 0f && rb.velocity.y < 0f || push.y < 0f && rb.velocity.y > 0f) rb.velocity.y = 0f;
			if (push.x > 0f && rb.velocity.x < 0f || push.x < 0f && rb.velocity.x > 0f) rb.velocity.x = 0f;
		}

		// Two colliders touch when their boxes overlap or meet. A pair counts when one of them has a body
		// (for a collision, a body that is not kinematic) and they are not on the same body.
		private static void SendMessages(List<Collider2D> colliders)
		{
			var now = new Dictionary<(Collider2D, Collider2D), Contact>();
			var bounds = new Dictionary<Collider2D, (Vector2, Vector2)>();
			foreach (Collider2D c in colliders)
			{
				c.Bounds(out Vector2 min, out Vector2 max);
				bounds[c] = (min, max);
			}
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == null && rb == null || ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
					var (a0, a1) = bounds[a];
					var (b0, b1) = bounds[b];
					if (a1.x < b0.x - Touch || b1.x < a0.x - Touch || a1.y < b0.y - Touch || b1.y < a0.y - Touch) continue;
					now[(a, b)] = new Contact { a = a, b = b, trigger = trigger };
				}
			}
			var events = new List<(Contact, string)>();
			foreach (var pair in contacts)
			{
				if (!now.TryGetValue(pair.Key, out Contact c) || c.trigger != pair.Value.trigger) events.Add((pair.Value, "Exit"));
			}
			foreach (var pair in now)
			{
				bool stay = contacts.TryGetValue(pair.Key, out Contact c) && c.trigger == pair.Value.trigger;
				events.Add((pair.Value, stay ? "Stay" : "Enter"));
			}
			contacts = now;
			foreach (var (c, phase) in events)
			{
				if (c.a.destroyed || c.b.destroyed) continue;
				if (c.trigger)
				{
					Send(c.a.gameObject, "OnTrigger" + phase + "2D", c.b);
					Send(c.b.gameObject, "OnTrigger" + phase + "2D", c.a);
				}
				else
				{
					Send(c.a.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = c.b.gameObject });
					Send(c.b.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = c.a.gameObject });
				}
			}
		}

		// Sent to every script of the object, enabled or not, as Unity does for physics messages.
		private static void Send(GameObject go, string message, object value)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Engine.Call(mb, message, value);
		}
	}
}
