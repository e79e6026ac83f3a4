// Stand-in for the Unity engine (UnityEngine): 2D colliders (Collider2D, CircleCollider2D,
// BoxCollider2D) and the trigger contacts between them (OnTriggerEnter2D / OnTriggerExit2D).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		internal Collider2D() { }
	}

	public class CircleCollider2D : Collider2D
	{
		[field: SerializeField] public float radius { get; set; } = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		[field: SerializeField] public Vector2 size { get; set; } = new Vector2(1, 1);
	}

	/// Each frame: overlapping pairs of active, enabled colliders on different objects get
	/// OnTriggerEnter2D once (both objects, each told of the other collider, even when the first
	/// one's handler deactivates its object) and OnTriggerExit2D when they part. A pair whose
	/// collider goes inactive, disabled or destroyed is dropped without a message, as Unity 4 did.
	internal static class Triggers
	{
		struct Pair : IEquatable<Pair>
		{
			public Collider2D a, b;
			public bool Equals(Pair o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b); }
			public override bool Equals(object o) { return o is Pair p && Equals(p); }
			public override int GetHashCode() { return a.id * 397 ^ b.id; }
		}

		static readonly List<Pair> current = new List<Pair>();

		internal static void Clear() { current.Clear(); }

		static bool Valid(Collider2D c)
		{
			return !c.destroyed && c.isOn && c.gameObject.activeInHierarchy;
		}

		struct Shape
		{
			public Collider2D c;
			public float x, y, r, hx, hy;
			public bool circle;
		}

		static Shape ShapeOf(Collider2D c)
		{
			Vector3 p = c.transform.position, s = c.transform.lossyScale;
			Shape sh = new Shape { c = c, x = p.x, y = p.y };
			if (c is CircleCollider2D cc)
			{
				sh.circle = true;
				sh.r = cc.radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
			else if (c is BoxCollider2D bc)
			{
				sh.hx = bc.size.x * Math.Abs(s.x) / 2;
				sh.hy = bc.size.y * Math.Abs(s.y) / 2;
			}
			return sh;
		}

		static bool Overlap(Shape p, Shape q)
		{
			if (p.circle && q.circle)
			{
				float dx = p.x - q.x, dy = p.y - q.y, rr = p.r + q.r;
				return dx * dx + dy * dy < rr * rr;
			}
			if (!p.circle && !q.circle)
				return Math.Abs(p.x - q.x) < p.hx + q.hx && Math.Abs(p.y - q.y) < p.hy + q.hy;
			Shape circle = p.circle ? p : q, box = p.circle ? q : p;
			float cx = Math.Clamp(circle.x, box.x - box.hx, box.x + box.hx) - circle.x;
			float cy = Math.Clamp(circle.y, box.y - box.hy, box.y + box.hy) - circle.y;
			return cx * cx + cy * cy < circle.r * circle.r;
		}

		internal static void Step(List<Collider2D> all)
		{
			List<Shape> shapes = new List<Shape>();
			foreach (Collider2D c in all) if (Valid(c)) shapes.Add(ShapeOf(c));
			List<Pair> now = new List<Pair>();
			for (int i = 0; i < shapes.Count; i++)
				for (int j = i + 1; j < shapes.Count; j++)
					if (shapes[i].c.gameObject != shapes[j].c.gameObject && Overlap(shapes[i], shapes[j]))
						now.Add(new Pair { a = shapes[i].c, b = shapes[j].c });
			HashSet<Pair> nowSet = new HashSet<Pair>(now);
			HashSet<Pair> known = new HashSet<Pair>(current);

			foreach (Pair p in current.ToArray())
			{
				if (nowSet.Contains(p)) continue;
				current.Remove(p);
				if (Valid(p.a) && Valid(p.b))
				{
					Tell(p.a, "OnTriggerExit2D", p.b);
					Tell(p.b, "OnTriggerExit2D", p.a);
				}
			}
			foreach (Pair p in now)
			{
				if (known.Contains(p) || !Valid(p.a) || !Valid(p.b)) continue;
				current.Add(p);
				Tell(p.a, "OnTriggerEnter2D", p.b);
				Tell(p.b, "OnTriggerEnter2D", p.a);
			}
			current.RemoveAll(p => !Valid(p.a) || !Valid(p.b));
		}

		static void Tell(Collider2D c, string message, Collider2D other)
		{
			if (!c.gameObject.destroyed) Messages.SendToObject(c.gameObject, message, other, true);
		}
	}
}
