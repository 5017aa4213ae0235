/*
 * Renders a mesh authored in the inspector with its own material copy, and can scroll the texture.
 * Start builds the material, renderer settings and mesh once. Update moves a UV offset by Speed
 * along Dir each frame, wraps it into the range 0..1, and passes it to the shader's _UvOffset
 * property.
 */
using UnityEngine;

namespace Brirerix.utils.shapeGfx
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(MeshRenderer))]
	[RequireComponent(typeof(MeshFilter))]
	public class Poly : MonoBehaviour
	{
		[SerializeField]
		public Vector3[] Vertices;
		[SerializeField]
		public Vector2[] Uvs;
		[SerializeField]
		public int[] Indices;
		[SerializeField]
		public float Alpha = 1f;
		[SerializeField]
		public float Speed;
		[SerializeField]
		public Vector2 Dir = Vector2.zero;
		[SerializeField]
		public Material Material;
		[SerializeField]
		public int SortingOrder;
		[SerializeField]
		public string SortingLayerName;


		private Mesh _mesh;
		private Material _material;
		private Vector4 _uvOffest = Vector4.zero;
		// Use this for initialization
		void Start()
		{
			// Copying the material keeps the alpha and offset changes off the shared asset.
			_material = new Material(Material);
			_material.color = new Color(1, 1, 1, Alpha);
			_material.SetVector("_UvOffset", _uvOffest);

			MeshRenderer r = GetComponent<MeshRenderer>();
			r.allowOcclusionWhenDynamic = false;
			r.receiveShadows = false;
			r.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			r.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
			r.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

			r.material = _material;
			r.sortingLayerName = SortingLayerName;
			r.sortingOrder = SortingOrder;

			_mesh = new Mesh();
			_mesh.vertices = Vertices;
			_mesh.uv = Uvs;
			_mesh.triangles = Indices;
			MeshFilter f = GetComponent<MeshFilter>();
			f.mesh = _mesh;
		}

		// Update is called once per frame
		void Update()
		{
			// _material is null until Start has run, and zero speed needs no update.
			if (Mathf.Approximately(Speed, 0) || _material == null)
				return;

			_uvOffest.x += Speed * Dir.x * Time.deltaTime;
			// Dir.y is negated, so a positive y scrolls the opposite way in UV space.
			_uvOffest.y += Speed * -Dir.y * Time.deltaTime;

			// Wrapping keeps the offset bounded. For example, 1.3 becomes 0.3 and -0.2 becomes
			// 0.8.
			while (_uvOffest.x > 1)
				_uvOffest.x -= 1f;
			while (_uvOffest.y > 1)
				_uvOffest.y -= 1f;
			while (_uvOffest.x < 0)
				_uvOffest.x += 1f;
			while (_uvOffest.y < 0)
				_uvOffest.y += 1f;


			_material.SetVector("_UvOffset", _uvOffest);
		}
	}
}
