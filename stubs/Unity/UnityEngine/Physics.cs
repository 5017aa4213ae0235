// Stands in for the Unity engine.
namespace UnityEngine
{
	// Colliders hold their shape; no raycast hits anything.
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
	}
	public sealed class BoxCollider : Collider
	{
	}
	public sealed class SphereCollider : Collider
	{
	}
	public sealed class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
	}

	public class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray) => new RaycastHit[0];
	}
}
