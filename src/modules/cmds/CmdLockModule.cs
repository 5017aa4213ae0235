using Brirerix.modules.modificator.mainMod;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.cmds
{
	/// <summary>
	/// Adds the key to the module's lock; IsLockedChangeSignal fires only when the first key makes
	/// it locked. The loading indicator is shown under the same key.
	/// </summary>
	public class CmdLockModule : Command
	{
		[Inject]
		public IMainModMng mainMod;

		public GameModule module;
		public bool showLoading;
		public string key;

		public override void execute()
		{
			if (module.GetLock().Lock(key))
				module.IsLockedChangeSignal.dispatch(true);
			if (showLoading)
				mainMod.showLoading(key);
		}
	}
}
