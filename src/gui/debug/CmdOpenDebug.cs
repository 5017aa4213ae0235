using Brirerix.gui.controls.debug;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.gui.debug
{
	/// <summary>
	/// Toggles the debug window: closes it when open, otherwise builds its menu anew and opens it.
	/// </summary>
	public class CmdOpenDebug : ICommand
	{
		[Inject]
		public IInjector Injector;
		[Inject]
		public IUIRootManager UIRootManager;
		[Inject]
		public UIRootMngProxy UIRootMngProxy;
		[Inject]
		public UIDataUtils UIDataUtils;

		public void execute()
		{
			UIRootData data = UIDataUtils.DebugData();
			if (UIRootMngProxy.IsDataOpen(data.UniKey))
			{
				UIRootManager.Close(data.UniKey);
				return;
			}
			var menu = Injector.InstantiateUnmapped<CmdConfigurateDebugWindow>();
			menu.execute();
			data.Data = menu.Data;
			UIRootManager.Open(data);
		}
	}
}
