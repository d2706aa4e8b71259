// Stands in for Unity's 3D physics, which the scripts touch only through NGUI's box colliders and
// a GUI-camera ray check. There is no 3D physics world here, so a ray hits nothing.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public class Physics
	{
		public static bool Raycast(Ray ray, float distance) { return false; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider { }
}
