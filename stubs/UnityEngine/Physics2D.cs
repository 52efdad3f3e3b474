// Stand-in for the Unity engine: 2D physics (circle and edge colliders, overlap queries, enter callbacks,
// rigid bodies moved by force and gravity).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force }

	public struct Bounds
	{
		internal Bounds(Vector3 min, Vector3 max) { this.min = min; this.max = max; }

		public Vector3 min { get; }
		public Vector3 max { get; }
	}

	public struct ContactPoint2D
	{
		public Vector2 point { get; internal set; }
	}

	public class Collision2D
	{
		internal Collision2D(GameObject other, Vector2 point)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint2D { point = point } };
		}

		// The other object.
		public GameObject gameObject { get; }
		public ContactPoint2D[] contacts { get; }
	}

	public abstract class Collider2D : Behaviour
	{
		static int s_NextId;
		internal readonly int m_Id = ++s_NextId;

		public bool isTrigger { get; set; }
		public abstract Bounds bounds { get; }

		internal abstract bool Contains(Vector2 point);
		internal abstract bool OverlapsCircle(Vector2 center, float radius);
		internal abstract bool Overlaps(Collider2D other, out Vector2 contact);

		internal Vector2 World(Vector2 local) { return transform.TransformPoint(local); }
	}

	public class CircleCollider2D : Collider2D
	{
		internal float radius { get; set; } = 0.5f;
		internal Vector2 offset { get; set; }

		internal Vector2 center { get { return World(offset); } }
		internal float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
		}

		public override Bounds bounds
		{
			get
			{
				Vector2 c = center;
				float r = worldRadius, z = transform.position.z;
				return new Bounds(new Vector3(c.x - r, c.y - r, z), new Vector3(c.x + r, c.y + r, z));
			}
		}

		// As Unity, a circle added beside a sprite fits its bounds: centred on them, radius the larger half-size.
		internal void Fit(SpriteRenderer renderer)
		{
			if (renderer == null || renderer.sprite == null || !renderer.m_SpriteBounds.HasValue) return;
			Bounds b = renderer.m_SpriteBounds.Value;
			offset = new Vector2((b.min.x + b.max.x) / 2f, (b.min.y + b.max.y) / 2f);
			radius = Math.Max(b.max.x - b.min.x, b.max.y - b.min.y) / 2f;
		}

		internal override bool Contains(Vector2 point) { return Physics2D.Distance(point, center) <= worldRadius; }
		internal override bool OverlapsCircle(Vector2 c, float r) { return Physics2D.Distance(c, center) <= worldRadius + r; }

		internal override bool Overlaps(Collider2D other, out Vector2 contact)
		{
			Vector2 c = center;
			float r = worldRadius;
			if (other is CircleCollider2D circle)
			{
				Vector2 oc = circle.center;
				float d = Physics2D.Distance(c, oc);
				contact = d > 0f ? new Vector2(c.x + (oc.x - c.x) * r / d, c.y + (oc.y - c.y) * r / d) : c;
				return d <= r + circle.worldRadius;
			}
			return ((EdgeCollider2D)other).Near(c, r, out contact);
		}
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

		Vector2[] worldPoints
		{
			get
			{
				Vector2[] result = new Vector2[points.Length];
				for (int i = 0; i < result.Length; i++) result[i] = World(points[i]);
				return result;
			}
		}

		public override Bounds bounds
		{
			get
			{
				Vector2[] p = worldPoints;
				float z = transform.position.z, minX = p[0].x, minY = p[0].y, maxX = p[0].x, maxY = p[0].y;
				foreach (Vector2 v in p)
				{
					minX = Math.Min(minX, v.x); minY = Math.Min(minY, v.y);
					maxX = Math.Max(maxX, v.x); maxY = Math.Max(maxY, v.y);
				}
				return new Bounds(new Vector3(minX, minY, z), new Vector3(maxX, maxY, z));
			}
		}

		// An edge has no inside.
		internal override bool Contains(Vector2 point) { return false; }
		internal override bool OverlapsCircle(Vector2 c, float r) { return Near(c, r, out _); }

		// Whether some segment comes within radius of the point; contact is the nearest point of it.
		internal bool Near(Vector2 c, float radius, out Vector2 contact)
		{
			Vector2[] p = worldPoints;
			contact = c;
			for (int i = 0; i + 1 < p.Length; i++)
			{
				Vector2 q = Physics2D.ClosestOnSegment(c, p[i], p[i + 1]);
				if (Physics2D.Distance(c, q) <= radius) { contact = q; return true; }
			}
			return false;
		}

		internal override bool Overlaps(Collider2D other, out Vector2 contact)
		{
			if (other is CircleCollider2D circle) return Near(circle.center, circle.worldRadius, out contact);
			Vector2[] a = worldPoints, b = ((EdgeCollider2D)other).worldPoints;
			for (int i = 0; i + 1 < a.Length; i++)
				for (int j = 0; j + 1 < b.Length; j++)
					if (Physics2D.Intersect(a[i], a[i + 1], b[j], b[j + 1], out contact)) return true;
			contact = new Vector2(0f, 0f);
			return false;
		}
	}

	public class Rigidbody2D : Component
	{
		internal Vector2 m_Velocity, m_Force;

		// Force acts over the next physics step (mass 1).
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Force) { m_Force.x += force.x; m_Force.y += force.y; }
		}
	}

	public static class Physics2D
	{
		const float Gravity = -9.81f;
		static HashSet<(int, int)> s_Touching = new HashSet<(int, int)>();

		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			return Colliders().FindAll(c => c.Contains(point)).ToArray();
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			return Colliders().FindAll(c => c.OverlapsCircle(point, radius)).ToArray();
		}

		internal static void Reset() { s_Touching.Clear(); }

		// Enabled colliders on scene objects active in the hierarchy.
		static List<Collider2D> Colliders()
		{
			List<Collider2D> result = new List<Collider2D>();
			foreach (GameObject go in EngineHost.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is Collider2D col && col.enabled && !col.m_Destroyed) result.Add(col);
			return result;
		}

		// Moves every body by its force and gravity over one step.
		internal static void Step(float dt)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body == null || !go.activeInHierarchy) continue;
				body.m_Velocity.x += body.m_Force.x * dt;
				body.m_Velocity.y += (body.m_Force.y + Gravity) * dt;
				body.m_Force = new Vector2(0f, 0f);
				Vector3 p = go.transform.position;
				// Bodies pass through colliders here: unlike Unity, no contact is resolved and a
				// hit never changes the velocity, and gravity is the fixed constant, with no
				// gravity scale.
				go.transform.position = new Vector3(p.x + body.m_Velocity.x * dt, p.y + body.m_Velocity.y * dt, p.z);
			}
		}

		// Enter callbacks, once for each pair that has begun to overlap since the last frame.
		internal static void SendContacts()
		{
			// Unity sends these enter messages only when at least one of the pair has a
			// Rigidbody2D; here every overlapping pair of colliders on different objects gets
			// them, including pairs where neither object has a body.
			List<Collider2D> all = Colliders();
			HashSet<(int, int)> touching = new HashSet<(int, int)>();
			List<(Collider2D, Collider2D, Vector2)> entered = new List<(Collider2D, Collider2D, Vector2)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b, out Vector2 contact)) continue;
					(int, int) key = a.m_Id < b.m_Id ? (a.m_Id, b.m_Id) : (b.m_Id, a.m_Id);
					touching.Add(key);
					if (!s_Touching.Contains(key)) entered.Add((a, b, contact));
				}
			s_Touching = touching;
			foreach ((Collider2D a, Collider2D b, Vector2 contact) in entered)
			{
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerEnter2D", b);
					Send(b, "OnTriggerEnter2D", a);
				}
				else
				{
					Send(a, "OnCollisionEnter2D", new Collision2D(b.gameObject, contact));
					Send(b, "OnCollisionEnter2D", new Collision2D(a.gameObject, contact));
				}
			}
		}

		internal static void SendMouseDown(Vector2 point)
		{
			// Here every object with a collider under the point gets OnMouseDown, once each, while
			// Unity sends it only to the object its ray from the camera hits first.
			List<GameObject> hit = new List<GameObject>();
			foreach (Collider2D c in OverlapPointAll(point))
				if (!hit.Contains(c.gameObject)) { hit.Add(c.gameObject); Send(c, "OnMouseDown"); }
		}

		static void Send(Collider2D target, string method, params object[] args)
		{
			if (target.m_Destroyed || !target.gameObject.activeInHierarchy) return;
			foreach (Component c in target.gameObject.m_Components.ToArray())
				if (c is MonoBehaviour mb && mb.enabled && !mb.m_Destroyed) EngineHost.Send(mb, method, args);
		}

		internal static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }

		internal static Vector2 ClosestOnSegment(Vector2 p, Vector2 a, Vector2 b)
		{
			float dx = b.x - a.x, dy = b.y - a.y, lengthSq = dx * dx + dy * dy;
			float t = lengthSq == 0f ? 0f : Mathf.Clamp(((p.x - a.x) * dx + (p.y - a.y) * dy) / lengthSq, 0f, 1f);
			return new Vector2(a.x + dx * t, a.y + dy * t);
		}

		internal static bool Intersect(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2, out Vector2 point)
		{
			float rx = p2.x - p1.x, ry = p2.y - p1.y, sx = q2.x - q1.x, sy = q2.y - q1.y;
			float denom = rx * sy - ry * sx;
			point = new Vector2(0f, 0f);
			if (Math.Abs(denom) < 1e-9f) return false;
			float t = ((q1.x - p1.x) * sy - (q1.y - p1.y) * sx) / denom;
			float u = ((q1.x - p1.x) * ry - (q1.y - p1.y) * rx) / denom;
			if (t < 0f || t > 1f || u < 0f || u > 1f) return false;
			point = new Vector2(p1.x + rx * t, p1.y + ry * t);
			return true;
		}
	}
}
