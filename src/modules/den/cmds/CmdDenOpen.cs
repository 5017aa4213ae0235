using Glib.utils.commands;

namespace Brirerix.modules.den.cmds
{
	/// <summary>
	/// Asks the view to show the den; nothing happens before the module is ready.
	/// </summary>
	public class CmdDenOpen : CmdDenBase, ICommand
	{
		public virtual void execute()
		{
			if (den.IsReady)
				den.OPEN_WINDOW.dispatch();
		}
	}
}
