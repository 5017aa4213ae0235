// Stand-in for Spine's AnimationStateData: the mix settings between the animations of a skeleton.
namespace Spine
{
	public class AnimationStateData
	{
		public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }

		public SkeletonData SkeletonData { get; }
		public float DefaultMix { get; set; }
	}
}
