namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// An empty field: after any transition it goes back to its default animation.
	/// </summary>
	public class FieldMediator : BrirerixObjectMediator
	{
		protected override void UpdateAnimState()
		{
			PlayAnimation(DefaultAnimation);
		}
	}
}
