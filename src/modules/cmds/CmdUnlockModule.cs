using Brirerix.modules.modificator.mainMod;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.cmds
{
	/// <summary>
	/// Removes the key from the module's lock and hides its loading indicator; IsLockedChangeSignal
	/// fires only when the last key is gone.
	/// </summary>
	public class CmdUnlockModule : Command
	{
		[Inject]
		public IMainModMng mainMod;

		public GameModule module;
		public string key;

		public override void execute()
		{
			mainMod.hideLoading(key);
			if (module.GetLock().unlock(key))
				module.IsLockedChangeSignal.dispatch(false);
		}
	}
}
