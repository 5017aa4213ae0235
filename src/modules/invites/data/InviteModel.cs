/*
 * One invite instance: uid identifies the instance, id selects its InviteInfo, and state holds an
 * InviteStates value.
 */
using Brirerix.model.account;
using Glib.utils.commands;
namespace Brirerix.modules.invites.data
{
	public class InviteModel
	{
		public int uid;
		public int id;
		public int timestamp;
		public int state;
		
		public int sender;
		public Pid receiver;
	}
}
