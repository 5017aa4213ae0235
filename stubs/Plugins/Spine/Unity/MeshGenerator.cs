// Stand-in for Spine's MeshGenerator: builds a skeleton's mesh in Spine; nothing is drawn here.
namespace Spine.Unity
{
	public class MeshGenerator
	{
	}
}
