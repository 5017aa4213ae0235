// Stand-in for Spine's AtlasPage: one texture page of a Spine atlas.
namespace Spine
{
	public class AtlasPage
	{
	}
}
