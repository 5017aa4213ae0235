// Stand-in for Spine's SkeletonAnimation: a skeleton in the scene whose animation state the owner advances frame by frame.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation, IAnimationStateComponent
	{
		[System.NonSerialized] public AnimationState state;
		public bool preventUpdates;

		public AnimationState AnimationState => state;

		public event UpdateBonesDelegate UpdateLocal, UpdateWorld, UpdateComplete;

		public static SkeletonAnimation NewSkeletonAnimationGameObject(SkeletonDataAsset skeletonDataAsset)
		{
			var go = new GameObject("New Spine GameObject");
			var sa = go.AddComponent<SkeletonAnimation>();
			sa.skeletonDataAsset = skeletonDataAsset;
			sa.Initialize(true);
			return sa;
		}

		public override void Initialize(bool overwrite)
		{
			base.Initialize(overwrite);
			if (Skeleton != null && (state == null || overwrite)) state = new AnimationState(new AnimationStateData(Skeleton.Data));
		}

		public void UpdateFrame(float deltaTime)
		{
			if (preventUpdates || state == null) return;
			state.Update(deltaTime);
			UpdateLocal?.Invoke(this);
			UpdateWorld?.Invoke(this);
			UpdateComplete?.Invoke(this);
		}

		// Spine rebuilds the mesh here; nothing is drawn in the stand-in.
		public void LateUpdateFrame() { }
	}
}
