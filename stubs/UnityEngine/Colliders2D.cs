// Stands in for Unity's 2D physics: the 2D colliders (circle, box, polygon). Circles collide as
// circles; a box or polygon against a circle uses its outline, a box or polygon against another
// one uses their axis-aligned bounds in world space.
using System;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
		// The local offset (Unity 4's name).
		public Vector2 center;

		// The engine sends OnDisable when the collider is turned off, its object deactivated or destroyed:
		// its contacts are forgotten silently, so they enter again once it is back.
		void OnDisable() { Physics2D.Forget(this); }

		/// <summary>The Rigidbody2D this collider moves with: on its object or the nearest parent.</summary>
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
				return null;
			}
		}

		internal abstract Shape2D WorldShape();
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Shape2D WorldShape()
		{
			Vector3 s = transform.lossyScale;
			return new Shape2D((Vector2)transform.TransformPoint(center), radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)));
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override Shape2D WorldShape()
		{
			float x = size.x * 0.5f, y = size.y * 0.5f;
			return new Shape2D(transform, center, new[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) });
		}
	}

	public sealed class PolygonCollider2D : Collider2D
	{
		Vector2[] pathPoints = new Vector2[0];

		public Vector2[] points
		{
			get { return (Vector2[])pathPoints.Clone(); }
			set { pathPoints = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}

		internal override Shape2D WorldShape()
		{
			return pathPoints.Length < 3 ? null : new Shape2D(transform, center, pathPoints);
		}
	}

	/// <summary>A collider's outline in world space: a circle, or a polygon's points; with its bounds.</summary>
	internal sealed class Shape2D
	{
		public readonly Vector2 c;
		public readonly float r;
		public readonly Vector2[] pts;
		public readonly Vector2 min, max;

		public Shape2D(Vector2 center, float radius)
		{
			c = center;
			r = radius;
			min = center - new Vector2(radius, radius);
			max = center + new Vector2(radius, radius);
		}

		public Shape2D(Transform t, Vector2 offset, Vector2[] local)
		{
			pts = new Vector2[local.Length];
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < local.Length; i++)
			{
				Vector2 p = t == null ? local[i] : (Vector2)t.TransformPoint(local[i] + offset);
				pts[i] = p;
				min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
				max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
			}
			c = (min + max) * 0.5f;
		}

		/// <summary>The contact of a with b: the normal points from b toward a; depth above 0 is overlap.</summary>
		public static bool Collide(Shape2D a, Shape2D b, float skin, out Vector2 normal, out float depth, out Vector2 point)
		{
			normal = Vector2.up; depth = 0f; point = a.c;
			if (a.max.x + skin < b.min.x || b.max.x + skin < a.min.x || a.max.y + skin < b.min.y || b.max.y + skin < a.min.y) return false;
			if (a.pts == null && b.pts == null)
			{
				Vector2 d = a.c - b.c;
				float dist = d.magnitude;
				if (dist > 1e-6f) normal = d / dist;
				depth = a.r + b.r - dist;
				point = b.c + normal * b.r;
			}
			else if (a.pts == null) CircleOnPolygon(a, b, out normal, out depth, out point);
			else if (b.pts == null) { CircleOnPolygon(b, a, out normal, out depth, out point); normal = -normal; }
			else
			{
				float ox = Math.Min(a.max.x - b.min.x, b.max.x - a.min.x), oy = Math.Min(a.max.y - b.min.y, b.max.y - a.min.y);
				if (ox < oy) { depth = ox; normal = a.c.x >= b.c.x ? Vector2.right : Vector2.left; }
				else { depth = oy; normal = a.c.y >= b.c.y ? Vector2.up : Vector2.down; }
				point = (new Vector2(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y)) + new Vector2(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y))) * 0.5f;
			}
			return depth > -skin;
		}

		// Circle s against polygon p, by the nearest point of p's outline; the normal points toward the circle.
		static void CircleOnPolygon(Shape2D s, Shape2D p, out Vector2 normal, out float depth, out Vector2 point)
		{
			point = Closest(p.pts, s.c);
			Vector2 d = s.c - point;
			float dist = d.magnitude;
			normal = dist > 1e-6f ? d / dist : Vector2.up;
			bool inside = Contains(p.pts, s.c);
			if (inside) normal = -normal;
			depth = inside ? s.r + dist : s.r - dist;
		}

		public static Vector2 Closest(Vector2[] pts, Vector2 p)
		{
			Vector2 best = pts[0];
			float bestD = float.MaxValue;
			for (int i = 0; i < pts.Length; i++)
			{
				Vector2 a = pts[i], ab = pts[(i + 1) % pts.Length] - a;
				float t = ab.sqrMagnitude > 0f ? Mathf.Clamp01(Vector2.Dot(p - a, ab) / ab.sqrMagnitude) : 0f;
				Vector2 q = a + ab * t;
				float dq = (p - q).sqrMagnitude;
				if (dq < bestD) { bestD = dq; best = q; }
			}
			return best;
		}

		public static bool Contains(Vector2[] pts, Vector2 p)
		{
			bool inside = false;
			for (int i = 0, j = pts.Length - 1; i < pts.Length; j = i++)
				if ((pts[i].y > p.y) != (pts[j].y > p.y) && p.x < (pts[j].x - pts[i].x) * (p.y - pts[i].y) / (pts[j].y - pts[i].y) + pts[i].x)
					inside = !inside;
			return inside;
		}

		/// <summary>Distance along the unit direction to the outline (0 when starting inside), and the surface normal there.</summary>
		public bool Ray(Vector2 o, Vector2 dir, float maxDist, out float t, out Vector2 normal)
		{
			t = float.MaxValue; normal = -dir;
			if (pts == null)
			{
				Vector2 m = o - c;
				float b = Vector2.Dot(m, dir), k = m.sqrMagnitude - r * r;
				if (k <= 0f) { t = 0f; return true; }
				float disc = b * b - k;
				if (disc < 0f || b > 0f) return false;
				t = -b - (float)Math.Sqrt(disc);
				normal = (o + dir * t - c).normalized;
				return t <= maxDist;
			}
			if (Contains(pts, o)) { t = 0f; return true; }
			for (int i = 0; i < pts.Length; i++)
			{
				Vector2 a = pts[i], e = pts[(i + 1) % pts.Length] - a, w = a - o;
				float den = Cross(dir, e);
				if (Math.Abs(den) < 1e-9f) continue;
				float s = Cross(w, dir) / den, u = Cross(w, e) / den;
				if (u < 0f || s < 0f || s > 1f || u >= t) continue;
				t = u;
				normal = new Vector2(e.y, -e.x).normalized;
				if (Vector2.Dot(normal, dir) > 0f) normal = -normal;
			}
			return t <= maxDist;
		}

		static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }
	}
}
