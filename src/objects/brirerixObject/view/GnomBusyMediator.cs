using Brirerix.model.proxy.plant;
using Brirerix.ov;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A gnom at work (a plant of the Needing group): busy while its task runs, ready when it is
	/// complete.
	/// </summary>
	public class GnomBusyMediator : PlantMediator
	{
		protected override string GetStateAnimation(PlantStates state)
		{
			return state == PlantStates.Complete ? ObjectAnimationNames.GnomComplete : ObjectAnimationNames.GnomBusy;
		}
	}
}
