/*
 * One sent invite: unique uid, invite config id, Pid and state (WAIT or SPENDED).
 */
using Brirerix.model.account;

namespace Brirerix.modules.events.data
{
	public class InviteLink
	{
		public const int WAIT = 0;
		public const int SPENDED = 1;

		public int uid;
		public int id;
		public Pid Pid;
		public int state;

		public InviteLink ()
		{
		}
	}
}
