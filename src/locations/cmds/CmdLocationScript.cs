/*
 * Command that stores the location given to Init in Location and returns itself.
 */
using Glib.utils.commands;

namespace Brirerix.locations.cmds
{
	public class CmdLocationScript : CmdLocationBase, ICommand
	{
		public CmdLocationScript()
		{
		}

		public ICommand Init(ILocation location)
		{
			Location = location;
			return this;
		}

		public void execute()
		{
		}
	}
}
