using Mivotix.Di;

namespace Brirerix.gui.core
{
	/// <summary>
	/// Opens root windows through one CmdRootUIOpen and keeps UIRootMngProxy.InOpening: a window
	/// is there from the start of its opening until it has opened or closed.
	/// </summary>
	public class RootUiOpenController
	{
		[Inject]
		public IInjector Injector;
		[Inject]
		public IUIRootManager UIRootManager;
		[Inject]
		public GuiSignals GuiSignals;
		[Inject]
		public UIRootMngProxy Proxy;

		private CmdRootUIOpen _cmd;

		public void Init()
		{
			_cmd = Injector.InstantiateUnmapped<CmdRootUIOpen>();
			_cmd.Init(UIRootManager);
			GuiSignals.UIRootOpenStart.add(onOpenStart);
			GuiSignals.UIRootOpenEnd.add(onOpenFinished);
			GuiSignals.UIRootRealClose.add(onOpenFinished);
		}

		public void Open(UIRootData data)
		{
			_cmd.execute(data);
		}

		private void onOpenStart(UIRootData data)
		{
			Proxy.InOpening[data.UniKey] = data;
		}

		private void onOpenFinished(UIRootData data)
		{
			Proxy.InOpening.Remove(data.UniKey);
		}
	}
}
