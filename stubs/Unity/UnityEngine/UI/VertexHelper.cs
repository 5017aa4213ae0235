// Stands in for UnityEngine.UI.VertexHelper: the mesh a graphic fills in OnPopulateMesh.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class VertexHelper
	{
		readonly List<Vector3> _positions = new List<Vector3>();
		readonly List<int> _indices = new List<int>();

		public int currentVertCount => _positions.Count;

		public void Clear()
		{
			_positions.Clear();
			_indices.Clear();
		}
	}
}
