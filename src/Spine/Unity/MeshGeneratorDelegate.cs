/*
 * Callback that receives a copy of the mesh generator buffers struct.
 */
namespace Spine.Unity {
	public delegate void MeshGeneratorDelegate (MeshGeneratorBuffers buffers);
}
