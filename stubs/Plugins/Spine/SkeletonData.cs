// Stand-in for Spine's SkeletonData: the setup of a skeleton; here only its animations.
namespace Spine
{
	public class SkeletonData
	{
		public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();

		public Animation FindAnimation(string animationName)
		{
			for (int i = 0; i < Animations.Count; i++)
				if (Animations.Items[i].Name == animationName) return Animations.Items[i];
			return null;
		}
	}
}
