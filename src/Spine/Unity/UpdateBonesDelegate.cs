/*
 * Callback signature that takes the ISkeletonAnimation raising a bone-update event.
 */
namespace Spine.Unity {
	public delegate void UpdateBonesDelegate (ISkeletonAnimation animated);
}
