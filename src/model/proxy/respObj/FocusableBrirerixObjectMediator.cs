using Brirerix.inputs;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;

namespace Brirerix.model.proxy.respObj
{
	/// <summary>
	/// A map object whose click moves the camera onto it before the click is routed.
	/// </summary>
	public class FocusableBrirerixObjectMediator : BrirerixObjectMediator
	{
		[Inject] public GameWorldCmds GameWorldCmds;

		public void FocusOn_Handler()
		{
			if (HasValidObjectModel) GameWorldCmds.FocusOnGameObject(ObjectModel, true, false);
		}
	}
}
