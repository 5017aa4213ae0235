// Stand-in for Spine's SkeletonGraphic: a skeleton drawn in the UI, with its own animation state.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
	public class SkeletonGraphic : Graphic, ISkeletonComponent, IAnimationStateComponent
	{
		public SkeletonDataAsset skeletonDataAsset;
		public bool initialFlipX;

		public SkeletonDataAsset SkeletonDataAsset => skeletonDataAsset;
		public Skeleton Skeleton { get; private set; }
		public AnimationState AnimationState { get; private set; }

		protected override void Awake()
		{
			base.Awake();
			SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : null;
			if (data == null) return;
			Skeleton = new Skeleton(data) { FlipX = initialFlipX };
			AnimationState = new AnimationState(new AnimationStateData(data));
		}

		void Update() => Update(Time.deltaTime);

		public virtual void Update(float deltaTime)
		{
			// Only the animation state moves forward here; Spine's SkeletonGraphic also applies it
			// to the skeleton and rebuilds the mesh.
			AnimationState?.Update(deltaTime);
		}
	}
}
