namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A gnom waiting for a task (a field of the Needing group): it keeps its default animation.
	/// </summary>
	public class GnomIdleMediator : BrirerixObjectMediator
	{
		protected override void UpdateAnimState()
		{
			PlayAnimation(DefaultAnimation);
		}
	}
}
