/*
 * Bundles a vertex count, vertex, UV and color arrays, and a MeshGenerator. As a struct it is
 * copied on each pass, but the arrays inside stay shared.
 */
using UnityEngine;

namespace Spine.Unity {
	public struct MeshGeneratorBuffers {
		public int vertexCount;
		public Vector3[] vertexBuffer;
		public Vector2[] uvBuffer;
		public Color32[] colorBuffer;
		public MeshGenerator meshGenerator;
	}
}
