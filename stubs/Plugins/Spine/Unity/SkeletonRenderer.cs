// Stand-in for Spine's SkeletonRenderer: the component that holds a skeleton made from its data asset.
using System;
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonRenderer : MonoBehaviour, ISkeletonComponent
	{
		public SkeletonDataAsset skeletonDataAsset;
		public Action BecameVisible, BecameInvisible;

		public SkeletonDataAsset SkeletonDataAsset => skeletonDataAsset;
		public Skeleton Skeleton { get; protected set; }

		/// <summary>
		/// Only the skeleton is built here; Spine's Initialize also sets up the mesh and materials.
		/// </summary>
		public virtual void Initialize(bool overwrite)
		{
			if (Skeleton != null && !overwrite) return;
			SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : null;
			Skeleton = data != null ? new Skeleton(data) : null;
		}

		public virtual void Awake() => Initialize(false);

		void OnBecameVisible() => BecameVisible?.Invoke();
		void OnBecameInvisible() => BecameInvisible?.Invoke();
	}
}
