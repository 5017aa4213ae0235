// Stands in for UnityEngine.UI.VertexHelper: the mesh a graphic fills in OnPopulateMesh; nothing is drawn, so it holds no vertices.
namespace UnityEngine.UI
{
	public class VertexHelper
	{
		public void Clear() { }
	}
}
