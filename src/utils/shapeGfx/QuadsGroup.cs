/*
 * Collects QuadModels and bakes them into a single mesh on this GameObject. Callers clear and add
 * models and then call UpdateMesh. The first UpdateMesh adds a MeshFilter and a MeshRenderer with
 * a Sprites/Default material, and later calls clear and refill the same mesh. Changes to the
 * models show only after the next UpdateMesh.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Brirerix.utils.shapeGfx
{
	public class QuadsGroup : MonoBehaviour
	{
		private MeshFilter _meshFilter;
		private Mesh _mesh;
		private MeshRenderer _meshRenderer;
		private Material _material;
		
		
		private List<QuadModel> _quadModels = new List<QuadModel>();

		public void AddQuadModel(QuadModel quadModel)
		{
			_quadModels.Add(quadModel);
		}

		public void RemoveQuadModels()
		{
			_quadModels.Clear();
		}

		/// <summary>
		/// Null until the first UpdateMesh.
		/// </summary>
		public MeshRenderer MeshRenderer
		{
			get
			{
				return _meshRenderer;
			}
		}

		public void UpdateMesh()
		{
			if (_meshFilter == null)
			{
				_meshFilter = gameObject.AddComponent<MeshFilter>();

				_material = new Material(Shader.Find("Sprites/Default"));

				_meshRenderer = gameObject.AddComponent<MeshRenderer>();
				_meshRenderer.allowOcclusionWhenDynamic = false;
				_meshRenderer.receiveShadows = false;
				_meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				_meshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
				_meshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
				
				_meshRenderer.material = _material;
				
				_mesh = new Mesh();
			}
			else
			{
				_mesh.Clear();
			}

			int len = _quadModels.Count;
			// With no quads the mesh stays cleared and is not reassigned. On the first call it is
			// not yet attached to the filter at all.
			if (len == 0)
				return;
			// Each quad takes 4 vertices and 6 indices, so 3 quads need 12 vertices and 18
			// indices.
			Vector3[] vertices = new Vector3[len * 4];
			Color32[] colors = new Color32[len * 4];
			int[] triangles = new int[len * 6];
			int vertext_i = 0;
			int triangle_i = 0;
			for (int i = 0; i < len; i++)
			{
				QuadModel quadModel = _quadModels[i];

				vertices[vertext_i] = ConvertVertex( quadModel.Vertices[0] );
				vertices[vertext_i + 1] = ConvertVertex(quadModel.Vertices[1]);
				vertices[vertext_i + 2] = ConvertVertex(quadModel.Vertices[2]);
				vertices[vertext_i + 3] = ConvertVertex(quadModel.Vertices[3]);

				colors[vertext_i] = quadModel.Colors[0];
				colors[vertext_i + 1] = quadModel.Colors[1];
				colors[vertext_i + 2] = quadModel.Colors[2];
				colors[vertext_i + 3] = quadModel.Colors[3];

				// Triangles (0,1,2) and (1,2,3) cover the quad; for the second quad, at offset 4,
				// they are (4,5,6) and (5,6,7).
				triangles[triangle_i] = 0 + vertext_i;
				triangles[triangle_i + 1] = 1 + vertext_i;
				triangles[triangle_i + 2] = 2 + vertext_i;

				triangles[triangle_i + 3] = 1 + vertext_i;
				triangles[triangle_i + 4] = 2 + vertext_i;
				triangles[triangle_i + 5] = 3 + vertext_i;

				vertext_i += 4;
				triangle_i += 6;
			}

			_mesh.vertices = vertices;
			_mesh.colors32 = colors;
			_mesh.triangles = triangles;

			_meshFilter.mesh = _mesh;
		}

		private static Vector3 ConvertVertex(Vector2 v )
		{
			// Map coordinates lie flat: 2D y becomes world z, at height 0.
			return new Vector3(v.x, 0, v.y);
		}
	}
}
