// Stands in for Unity's 2D physics: the world step (bodies move under gravity, drag and velocity;
// overlaps raise the trigger and collision messages; solid overlaps push the dynamic body out and
// take its speed into the surface), the layer collision matrix and the queries the scripts call.
// It is no physics engine: one pass of contacts per fixed step, no sleeping, no continuous collision.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Vector2 point;
		public Vector2 normal;
		public float distance;
		public float fraction;
		public Collider2D collider;
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector2 gravity = new Vector2(0f, -9.81f);

		// Box2D's restitution threshold: slower impacts do not bounce, so a ball comes to rest.
		const float BounceThreshold = 1f;
		// Solid contacts closer than this still count as touching.
		const float Skin = 0.005f;

		static readonly int[] layerMasks = NewMatrix();
		static int[] NewMatrix() { var m = new int[32]; for (int i = 0; i < 32; i++) m[i] = -1; return m; }

		class Contact
		{
			public Collider2D a, b;
			public bool trigger, touched;
			public Vector2 point, normal, relVel;	// normal from b toward a; relVel = velocity of b minus a
		}
		static readonly Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

		static Physics2D() { EngineHost.OnReset += () => contacts.Clear(); }

		// ---- layers ----
		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore) { layerMasks[layer1] &= ~(1 << layer2); layerMasks[layer2] &= ~(1 << layer1); }
			else { layerMasks[layer1] |= 1 << layer2; layerMasks[layer2] |= 1 << layer1; }
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return (layerMasks[layer1] & (1 << layer2)) == 0; }

		// ---- queries: over enabled colliders of active objects in the mask, lowest z first ----
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			return First(Area(point, point, layerMask));
		}
		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask = DefaultRaycastLayers)
		{
			return First(Area(pointA, pointB, layerMask));
		}
		static Collider2D[] Area(Vector2 pointA, Vector2 pointB, int layerMask)
		{
			Vector2 lo = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
			Vector2 hi = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
			var area = new Shape2D(null, Vector2.zero, new[] { lo, new Vector2(hi.x, lo.y), hi, new Vector2(lo.x, hi.y) });
			return Overlap(area, layerMask);
		}
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
		{
			return Overlap(new Shape2D(point, radius), layerMask);
		}

		/// <summary>Every collider in the mask on the ray, nearest first; direction need not be unit length.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			var hits = new List<RaycastHit2D>();
			Vector2 dir = direction.normalized;
			float max = Math.Min(distance, 100000f);
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Shape2D s = c.WorldShape();
				if (s == null || !s.Ray(origin, dir, max, out float t, out Vector2 n)) continue;
				hits.Add(new RaycastHit2D { point = origin + dir * t, normal = n, distance = t, fraction = t / max, collider = c });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		static Collider2D First(Collider2D[] found) { return found.Length > 0 ? found[0] : null; }

		static Collider2D[] Overlap(Shape2D area, int layerMask)
		{
			var found = new List<Collider2D>();
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Shape2D s = c.WorldShape();
				if (s != null && Shape2D.Collide(s, area, 0f, out _, out float depth, out _) && depth >= 0f)
					found.Add(c);
			}
			return found.OrderBy(c => c.transform.position.z).ToArray();
		}

		static List<Collider2D> Colliders()
		{
			var list = new List<Collider2D>();
			foreach (GameObject go in EngineHost.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider2D col && col.enabled) list.Add(col);
			return list;
		}

		static long Key(Collider2D a, Collider2D b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			return ((long)Math.Min(x, y) << 32) | (uint)Math.Max(x, y);
		}

		internal static void Forget(Collider2D c)
		{
			foreach (var pair in new List<KeyValuePair<long, Contact>>(contacts))
				if (ReferenceEquals(pair.Value.a, c) || ReferenceEquals(pair.Value.b, c)) contacts.Remove(pair.Key);
		}

		// ---- the world step, called by the engine after FixedUpdate ----
		internal static void StepWorld(float dt)
		{
			var bodies = new List<Rigidbody2D>();
			var joints = new List<SpringJoint2D>();
			foreach (GameObject go in EngineHost.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
					{
						if (c is Rigidbody2D rb) bodies.Add(rb);
						else if (c is SpringJoint2D j && j.enabled) joints.Add(j);
					}
			foreach (SpringJoint2D j in joints) j.Apply();
			foreach (Rigidbody2D rb in bodies) rb.Integrate(dt);

			// Colliders on bodies first, so that each pair holds at least one body.
			List<Collider2D> all = Colliders();
			var cols = new List<Collider2D>();
			var rbs = new List<Rigidbody2D>();
			foreach (bool moving in new[] { true, false })
				foreach (Collider2D c in all)
				{
					Rigidbody2D rb = c.attachedRigidbody;
					if ((rb != null) == moving) { cols.Add(c); rbs.Add(rb); }
				}
			int movingCount = rbs.FindLastIndex(r => r != null) + 1;
			var shapes = cols.ConvertAll(c => c.WorldShape());
			var live = new HashSet<int>();
			foreach (Collider2D c in cols) live.Add(c.GetInstanceID());

			foreach (Contact k in contacts.Values) k.touched = false;
			var entered = new HashSet<Contact>();
			for (int i = 0; i < movingCount; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					Rigidbody2D ra = rbs[i], rb = rbs[j];
					if (ReferenceEquals(ra, rb) || shapes[i] == null || shapes[j] == null) continue;
					if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					bool dynA = ra != null && ra.Dynamic, dynB = rb != null && rb.Dynamic;
					if (!trigger && !dynA && !dynB) continue;
					if (!Shape2D.Collide(shapes[i], shapes[j], trigger ? 0f : Skin, out Vector2 n, out float depth, out Vector2 point)) continue;
					if (trigger && depth <= 0f) continue;

					long key = Key(a, b);
					if (!contacts.TryGetValue(key, out Contact k))
					{
						k = new Contact { trigger = trigger };
						contacts[key] = k;
						entered.Add(k);
					}
					k.a = a;
					k.b = b;
					k.touched = true;
					k.point = point;
					k.normal = n;
					k.relVel = (rb != null ? rb.velocity : Vector2.zero) - (ra != null ? ra.velocity : Vector2.zero);
					if (!trigger)
					{
						Resolve(ra, dynA, shapes[i], a.sharedMaterial, rb, dynB, shapes[j], b.sharedMaterial, n, depth);
						shapes[i] = a.WorldShape();
						shapes[j] = b.WorldShape();
					}
				}

			// Messages after the step: Enter for new contacts, Stay for kept ones, Exit for ended ones.
			// A contact whose collider was turned off, deactivated or destroyed is forgotten silently.
			foreach (var pair in new List<KeyValuePair<long, Contact>>(contacts))
			{
				Contact k = pair.Value;
				if (!contacts.TryGetValue(pair.Key, out Contact now) || now != k) continue;
				if (!live.Contains(k.a.GetInstanceID()) || !live.Contains(k.b.GetInstanceID())) { contacts.Remove(pair.Key); continue; }
				if (!k.touched) contacts.Remove(pair.Key);
				string phase = !k.touched ? "Exit" : entered.Contains(k) ? "Enter" : "Stay";
				if (k.trigger)
				{
					Send(k.a, "OnTrigger" + phase + "2D", k.b);
					Send(k.b, "OnTrigger" + phase + "2D", k.a);
				}
				else
				{
					Send(k.a, "OnCollision" + phase + "2D", Message(k.b, k.point, k.normal, k.relVel));
					Send(k.b, "OnCollision" + phase + "2D", Message(k.a, k.point, -k.normal, -k.relVel));
				}
			}
		}

		// Pushes the dynamic side(s) out along the normal, then removes the approaching speed (times the
		// bounciness, none for slow impacts) and applies Coulomb friction at the contact point; a
		// circle on a dynamic body takes the friction partly as spin (a solid disc), so it rolls.
		static void Resolve(Rigidbody2D ra, bool dynA, Shape2D sa, PhysicsMaterial2D ma, Rigidbody2D rb, bool dynB, Shape2D sb, PhysicsMaterial2D mb, Vector2 n, float depth)
		{
			float ia = dynA ? 1f / ra.Mass : 0f, ib = dynB ? 1f / rb.Mass : 0f, sum = ia + ib;
			if (depth > 0f)
			{
				if (dynA) ra.transform.position += (Vector3)(n * (depth * ia / sum));
				if (dynB) rb.transform.position -= (Vector3)(n * (depth * ib / sum));
			}
			Vector2 va = ra != null ? ra.velocity : Vector2.zero, vb = rb != null ? rb.velocity : Vector2.zero;
			float vn = Vector2.Dot(va - vb, n);
			if (vn >= 0f) return;
			float e = -vn < BounceThreshold ? 0f : Math.Max(ma != null ? ma.bounciness : 0f, mb != null ? mb.bounciness : 0f);
			float mu = (float)Math.Sqrt((ma != null ? ma.friction : 0.4f) * (mb != null ? mb.friction : 0.4f));
			float jn = -(1f + e) * vn / sum;
			va += n * (jn * ia);
			vb -= n * (jn * ib);
			// Spin of a rolling circle, in radians per second, and its radius (0 when it does not roll).
			float rA = dynA && sa.pts == null ? sa.r : 0f, rB = dynB && sb.pts == null ? sb.r : 0f;
			float wa = rA > 0f ? ra.angularVelocity * Mathf.Deg2Rad : 0f, wb = rB > 0f ? rb.angularVelocity * Mathf.Deg2Rad : 0f;
			Vector2 t = new Vector2(-n.y, n.x);
			float vt = Vector2.Dot(va, t) - wa * rA - Vector2.Dot(vb, t) - wb * rB;
			float k = ia * (rA > 0f ? 3f : 1f) + ib * (rB > 0f ? 3f : 1f);
			float jt = Mathf.Clamp(-vt / k, -mu * jn, mu * jn);
			if (dynA) ra.velocity = va + t * (jt * ia);
			if (dynB) rb.velocity = vb - t * (jt * ib);
			if (rA > 0f) ra.angularVelocity -= 2f * jt * ia / rA * Mathf.Rad2Deg;
			if (rB > 0f) rb.angularVelocity -= 2f * jt * ib / rB * Mathf.Rad2Deg;
		}

		static Collision2D Message(Collider2D other, Vector2 point, Vector2 normal, Vector2 relVel)
		{
			return new Collision2D
			{
				collider = other,
				rigidbody = other.attachedRigidbody,
				relativeVelocity = relVel,
				contacts = new[] { new ContactPoint2D { point = point, normal = normal } }
			};
		}

		// To the collider's object, and to its body's object when that is another one.
		static void Send(Collider2D to, string message, object arg)
		{
			if (to == null) return;
			GameObject go = to.gameObject;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D rb = to.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, go)) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
