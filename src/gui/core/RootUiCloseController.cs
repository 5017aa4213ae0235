using Mivotix.Di;

namespace Brirerix.gui.core
{
	/// <summary>
	/// Closes root windows by key through one CmdRootUIClose.
	/// </summary>
	public class RootUiCloseController
	{
		[Inject]
		public IInjector Injector;
		[Inject]
		public IUIRootManager UIRootManager;

		private CmdRootUIClose _cmd;

		public void Init()
		{
			_cmd = Injector.InstantiateUnmapped<CmdRootUIClose>();
			_cmd.Init(UIRootManager);
		}

		public void Close(string key)
		{
			_cmd.execute(key);
		}
	}
}
