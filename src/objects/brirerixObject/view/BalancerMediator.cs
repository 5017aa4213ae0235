namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// The balancer tent; a tutorial holds it still through TutorialMode.
	/// </summary>
	public class BalancerMediator : TutorialModeMediator
	{
	}
}
