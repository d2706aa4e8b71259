// Stands in for Unity's 3D physics, which the scripts touch only through NGUI's box colliders and
// a GUI-camera ray check. There is no 3D physics world here, so a ray hits nothing.
namespace UnityEngine
{
	// Carries nothing: with no 3D world, no ray hits anything.
	public struct Ray { }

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
