/*
 * Re-runs the base class's ValidatePosition on every GlobalTimer frame while enabled, so the
 * position is refreshed each frame.
 */
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.gui.behaviours {
public class UIFlagPosition : UIToGameObjectPositionBehaviorBase
{
	[Inject]
	public IGlobalTimer GlobalTimer;
	
	protected override void enable()
	{
		base.enable();
		GlobalTimer.onFrame.add(onFrame);
	}

	private void onFrame()
	{
		ValidatePosition();
	}

	protected override void disable()
	{
		GlobalTimer.onFrame.remove(onFrame);
		base.disable();
	}
}
}
