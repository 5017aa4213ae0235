/*
 * Sends a clan id and a target gid under code 3244, and resolves COMPLETE with the boolean from
 * the reply.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3244_ClansInvites_Send : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3244_ClansInvites_Send(int clanId, int targetGid) : base(3244)
		{
			_sendBuffer.WriteInt(clanId);
			// The order is clan id, then target gid. Swapping the two arguments at the call site
			// still compiles, since both are int.
			_sendBuffer.WriteInt(targetGid);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
