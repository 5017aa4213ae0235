// Stands in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// Colliders hold their shape; a ray hits box and mesh colliders by their world bounds (axis-aligned).
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		internal virtual Bounds? LocalBox => null;
		public Bounds bounds
		{
			get
			{
				Bounds? box = LocalBox;
				if (box == null) return new Bounds(transform.position, Vector3.zero);
				var b = new Bounds(transform.TransformPoint(box.Value.min), Vector3.zero);
				for (int i = 1; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) == 0 ? box.Value.min.x : box.Value.max.x, (i & 2) == 0 ? box.Value.min.y : box.Value.max.y, (i & 4) == 0 ? box.Value.min.z : box.Value.max.z)));
				return b;
			}
		}
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			if (!enabled || LocalBox == null || !gameObject.activeInHierarchy) return false;
			Bounds b = bounds;
			float near = 0f, far = maxDistance;
			for (int a = 0; a < 3; a++)
			{
				float o = At(ray.origin, a), d = At(ray.direction, a), min = At(b.min, a), max = At(b.max, a);
				if (Mathf.Approximately(d, 0f)) { if (o < min || o > max) return false; continue; }
				float t1 = (min - o) / d, t2 = (max - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				near = Mathf.Max(near, t1);
				far = Mathf.Min(far, t2);
				if (near > far) return false;
			}
			// Only point and collider are set in this stub, so distance, normal and the other
			// fields stay zero; Unity fills them for every hit.
			hitInfo = new RaycastHit { point = ray.GetPoint(near), collider = this };
			return true;
		}
		static float At(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
	}
	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds? LocalBox => new Bounds(center, size);
	}
	/// <summary>
	/// This stub gives a sphere collider no shape, so its bounds have zero size and a ray never
	/// hits it; in Unity it has a center and radius and can be hit.
	/// </summary>
	public sealed class SphereCollider : Collider
	{
	}
	public sealed class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		internal override Bounds? LocalBox
		{
			get
			{
				if (sharedMesh == null || sharedMesh.vertices.Length == 0) return null;
				var b = new Bounds(sharedMesh.vertices[0], Vector3.zero);
				foreach (Vector3 v in sharedMesh.vertices) b.Encapsulate(v);
				return b;
			}
		}
	}

	public class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject g in GameObject.All.ToArray())
				if (!g.destroyed && g._scene.handle != 0)
					foreach (Collider c in g.GetComponents<Collider>())
						if (c.Raycast(ray, out RaycastHit hit, float.PositiveInfinity)) hits.Add(hit);
			return hits.ToArray();
		}
	}
}
