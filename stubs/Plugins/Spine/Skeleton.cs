// Stand-in for Spine's Skeleton: a posed instance of skeleton data.
namespace Spine
{
	public class Skeleton
	{
		public Skeleton(SkeletonData data) { Data = data; }

		public SkeletonData Data { get; }
		public bool FlipX { get; set; }
	}
}
