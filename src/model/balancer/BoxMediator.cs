using Brirerix.objects.brirerixObject.view;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// The mediator of the box object beside the balancer, in which the boxes it awards are stored.
	/// </summary>
	public class BoxMediator : BrirerixObjectMediator
	{
	}
}
