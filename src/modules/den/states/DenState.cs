using Brirerix.modules.cmds;
using Brirerix.modules.den.data;
using Brirerix.modules.stateMachine;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.den.states
{
	/// <summary>
	/// Base of the den states, with what they share: the module, its config, the server and time.
	/// </summary>
	public class DenState : SimpleState
	{
		[Inject]
		public DenModule denModule;

		[Inject]
		public DenModuleInfo denModuleInfo;

		[Inject]
		public INetBridge_Den srv;

		[Inject]
		public IServerTime timer;

		[Inject]
		public GameModuleCmds GameModuleCmds;

		/// <summary>0 in states without a hire.</summary>
		public virtual int leftHireTime
		{
			get { return 0; }
		}
	}
}
