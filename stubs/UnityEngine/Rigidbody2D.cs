// Stands in for Unity's 2D physics: Rigidbody2D, SpringJoint2D, PhysicsMaterial2D and what a
// collision message carries (Collision2D, ContactPoint2D).
using System;

namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;	// degrees per second
		bool kinematic;
		// Turning a body kinematic stops it where it is; the scripts save its motion first.
		public bool isKinematic
		{
			get { return kinematic; }
			set { if (value && !kinematic) { velocity = Vector2.zero; angularVelocity = 0f; } kinematic = value; }
		}
		public float gravityScale = 1f;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		Vector2 force;

		public void AddForce(Vector2 force) { this.force += force; }

		internal float Mass { get { return Math.Max(mass, 1e-4f); } }
		internal bool Dynamic { get { return !isKinematic; } }

		// One fixed step: a dynamic body takes gravity, forces and drag; every body then moves by its velocity.
		internal void Integrate(float dt)
		{
			if (!isKinematic)
			{
				velocity += (Physics2D.gravity * gravityScale + force / Mass) * dt;
				velocity *= 1f / (1f + dt * drag);
				angularVelocity *= 1f / (1f + dt * angularDrag);
			}
			force = Vector2.zero;
			if (velocity != Vector2.zero) transform.position += (Vector3)(velocity * dt);
			if (angularVelocity != 0f) transform.Rotate(0f, 0f, angularVelocity * dt);
		}
	}

	/// <summary>A spring between this object's Rigidbody2D and connectedBody (or a world point), pulling toward distance.</summary>
	public sealed class SpringJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public Vector2 anchor, connectedAnchor;
		public float distance = 1f;
		public float frequency = 1f;
		public float dampingRatio;

		internal void Apply()
		{
			Rigidbody2D a = GetComponent<Rigidbody2D>(), b = connectedBody;
			Vector2 pa = transform.TransformPoint(anchor);
			Vector2 pb = b != null ? (Vector2)b.transform.TransformPoint(connectedAnchor) : connectedAnchor;
			Vector2 d = pb - pa;
			float len = d.magnitude;
			float ma = a != null && a.Dynamic ? a.Mass : 0f, mb = b != null && b.Dynamic ? b.Mass : 0f;
			if (len < 1e-6f || ma + mb == 0f) return;
			Vector2 n = d / len;
			float m = ma > 0f && mb > 0f ? ma * mb / (ma + mb) : ma + mb;
			float w = 2f * Mathf.PI * frequency;
			float vrel = Vector2.Dot((b != null ? b.velocity : Vector2.zero) - (a != null ? a.velocity : Vector2.zero), n);
			float f = m * w * w * (len - distance) + 2f * m * dampingRatio * w * vrel;
			if (ma > 0f) a.AddForce(n * f);
			if (mb > 0f) b.AddForce(-n * f);
		}
	}

	public sealed class PhysicsMaterial2D : Object
	{
		public float bounciness;
		public float friction = 0.4f;

		PhysicsMaterial2D() { }
		public PhysicsMaterial2D(string name) { this.name = name; }
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		/// <summary>Points from the other collider toward the one receiving the message.</summary>
		public Vector2 normal;
	}

	/// <summary>What OnCollisionEnter2D/Stay2D/Exit2D receive: the other side of the contact.</summary>
	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public Rigidbody2D rigidbody { get; internal set; }
		public Vector2 relativeVelocity { get; internal set; }
		public ContactPoint2D[] contacts { get; internal set; }
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
	}
}
