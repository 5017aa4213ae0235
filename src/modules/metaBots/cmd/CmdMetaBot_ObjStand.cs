/*
 * Async command holding a private timeout command and a walk command; its constructor does
 * nothing.
 */
using Glib.utils.commands;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_ObjStand : AsyncCommand {

		private Cmd_TimeOut               _timer;
		private CmdMetaBot_ObjMove_Walk _walk;

		public CmdMetaBot_ObjStand() {

		}
	}
}
