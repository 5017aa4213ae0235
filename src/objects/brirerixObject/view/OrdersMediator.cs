namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// The order desk; a tutorial holds it still through TutorialMode.
	/// </summary>
	public class OrdersMediator : TutorialModeMediator
	{
	}
}
