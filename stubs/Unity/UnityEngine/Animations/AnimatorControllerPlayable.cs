// Stands in for the Unity engine.
namespace UnityEngine.Animations
{
	public struct AnimatorControllerPlayable
	{
		public static AnimatorControllerPlayable Null => default(AnimatorControllerPlayable);
		public bool IsValid() => false;
	}
}
