using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.den.cmds
{
	/// <summary>
	/// Takes the bought good; the server is told without a reply, and the helper rests (state 2).
	/// </summary>
	public class CmdDenCollect : CmdDenBase, ICommand
	{
		[Inject]
		public INetBridge_Den srv;

		[Inject]
		public IResourceCmds ResourceCmds;

		[Inject]
		public IServerTime timer;

		public virtual void execute()
		{
			if (!isState(DenModule.STATE_AWARD))
				return;
			srv.Collect();
			if (den.initInfo.award != null)
				ResourceCmds.Process(den.initInfo.award, false, true);
			den.initInfo.award = null;
			den.initInfo.stateTimestamp = timer.CurrentTime;
			den.setState(DenModule.STATE_RESPAWN);
		}
	}
}
