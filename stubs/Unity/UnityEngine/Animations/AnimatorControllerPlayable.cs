// Stands in for the Unity engine.
namespace UnityEngine.Animations
{
	public struct AnimatorControllerPlayable { }
}
