// Stands in for the Unity engine.
using UnityEngine.Rendering;

namespace UnityEngine
{
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
	public enum LightShadows { None, Hard, Soft }

	// Renderers hold what they would draw.
	public class Renderer : Component
	{
		Material _material;
		bool _enabled = true;

		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public Material sharedMaterial { get; set; }
		// As in Unity, reading material gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (_material == null && sharedMaterial != null) { _material = new Material(sharedMaterial); sharedMaterial = _material; }
				return _material;
			}
			set { _material = value; sharedMaterial = value; }
		}
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;
		public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
		public bool allowOcclusionWhenDynamic { get; set; } = true;
		/// <summary>
		/// Plain renderers report zero-size bounds at the transform's position here; in Unity,
		/// bounds enclose what the renderer draws.
		/// </summary>
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class MeshRenderer : Renderer
	{
		// The world bounds of the filter's mesh.
		public override Bounds bounds
		{
			get
			{
				Vector3[] v = GetComponent<MeshFilter>()?.sharedMesh?.vertices;
				if (v == null || v.Length == 0) return base.bounds;
				var b = new Bounds(transform.TransformPoint(v[0]), Vector3.zero);
				foreach (Vector3 p in v) b.Encapsulate(transform.TransformPoint(p));
				return b;
			}
		}
	}
	public sealed class ParticleSystemRenderer : Renderer { }

	public sealed class MeshFilter : Component
	{
		Mesh _mesh;
		public Mesh sharedMesh { get; set; }
		public Mesh mesh
		{
			get { if (_mesh == null) { _mesh = sharedMesh != null ? Instantiate(sharedMesh) : new Mesh(); sharedMesh = _mesh; } return _mesh; }
			set { _mesh = value; sharedMesh = value; }
		}
	}

	public sealed class Light : Behaviour
	{
		public LightShadows shadows { get; set; }
	}
}
