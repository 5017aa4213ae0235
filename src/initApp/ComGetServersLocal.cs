/*
 * Sets NetInfo's address from local settings instead of asking any server: Ip comes from
 * Settings.local_server_ip and Port is fixed at 8448, whatever the branch key. It then completes.
 */
using Glib.commands;
using Brirerix.net.sock;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class ComGetServersLocal : ProgressCommand
	{
		[Inject]
		public NetInfo NetInfo;

		public override void execute()
		{
			base.execute();

			NetInfo.Ip = BranchMappingIP(Settings.branch_key);
			NetInfo.Port = BranchMappingPORT(Settings.branch_key);

			_execute_complete();
		}


		public string BranchMappingIP(string branch_key)
		{
			return Settings.local_server_ip;
		}
		public int BranchMappingPORT(string branch_key)
		{
			return 8448;
		}
	}
}
