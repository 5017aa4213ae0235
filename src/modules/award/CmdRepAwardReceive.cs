using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.rep;
using Brirerix.modules.resource;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.award
{
	/// <summary>
	/// Grants a reputation award that the server has already confirmed and tells the rep module.
	/// </summary>
	public class CmdRepAwardReceive : Command
	{
		[Inject]
		public IResourceCmds ResourceCmds;

		[Inject]
		public RepModule rep;

		public List<ItemPoint> award;

		public override void execute()
		{
			if (award == null || award.Count == 0)
				return;
			ResourceCmds.Process(award, false, true);
			rep.LEVEL_UP_AWARD_RECEIVED.dispatch();
		}
	}
}
