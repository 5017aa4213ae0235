/*
 * Closes the owning UI root whenever any root begins opening with the "window" tag. The listener
 * is attached only between enable and disable, and start notifications with null data are ignored.
 */
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.inputs;
using Mivotix.Di;

namespace Brirerix.gui.behaviours{

public class UIBehaviorCloseByWindowOpen : UIBehavior
	{
		[Inject]
		public GuiSignals GuiSignals;

		[Inject]
		public IUIRootManager UIRootManager;

		private IUiRootMediator _root;

		public void Configurate(IUiRootMediator mediator)
		{
			_root = mediator;
			base.Configurate(mediator);
		}

		protected sealed override void enable()
		{
			base.enable();
			GuiSignals.UIRootOpenStart.add(opened);
		}

		private void opened(UIRootData obj)
		{
			if (obj != null && obj.HasTag("window"))
			{
				UIRootManager.Close(_root.Root.UniKey);
			}
		}

		protected sealed override void disable()
		{
			GuiSignals.UIRootOpenStart.remove(opened);
			base.disable();
		}

	}


}
