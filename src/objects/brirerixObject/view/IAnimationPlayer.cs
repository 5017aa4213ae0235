/*
 * Plays animation info, toggles visibility, and gets or sets flipping.
 */
namespace Brirerix.objects.brirerixObject.view
{
	
	public interface IAnimationPlayer
	{
		void PlayAnimation(AnimInfo info);
		void SetVisible(bool visible);
		bool IsFlipped { get; set; }
	}
}
