using Mivotix.Di;

namespace Brirerix.modules.cmds
{
	/// <summary>
	/// Entry points that lock and unlock a game module under a key; the module stays locked while
	/// any key is held.
	/// </summary>
	public class GameModuleCmds
	{
		[Inject]
		public IInjector injector;

		public void LockModule(GameModule module, bool showLoading, string key)
		{
			CmdLockModule cmd = injector.GetInstance<CmdLockModule>();
			cmd.module = module;
			cmd.showLoading = showLoading;
			cmd.key = key;
			cmd.execute();
		}

		public void UnlockModule(GameModule module, string key)
		{
			CmdUnlockModule cmd = injector.GetInstance<CmdUnlockModule>();
			cmd.module = module;
			cmd.key = key;
			cmd.execute();
		}
	}
}
