using Brirerix.ov;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// The academy award chest: between its intro and outro transitions it stays static.
	/// </summary>
	public class AcademyAwardMediator : BrirerixObjectMediator
	{
		protected override void UpdateAnimState()
		{
			PlayAnimation(ObjectAnimationNames.AcademyBoxStatic);
		}
	}
}
