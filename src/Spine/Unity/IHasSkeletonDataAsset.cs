/*
 * Exposes a SkeletonDataAsset through a read-only property.
 */
using Spine;

namespace Spine.Unity {
	public interface IHasSkeletonDataAsset {
		SkeletonDataAsset SkeletonDataAsset { get; }
	}
}
