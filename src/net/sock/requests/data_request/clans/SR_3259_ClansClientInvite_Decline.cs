/*
 * Sends a clan id and an invite id to refuse an invite, then passes the one-boolean reply to
 * COMPLETE.
 */
using org.osflash.signals;
using Brirerix;
using System.Net.Sockets;
using Brirerix.items;

using Brirerix.modules;

using Brirerix.modules.clan.data;

namespace Brirerix.net.sock.requests.data_request.clans
{
	/// <summary>
	///  Отказаться на вступление в клан по инвайту
	/// </summary>
	public class SR_3259_ClansClientInvite_Decline : global::Glib.socket.SocketRequest_Adv {
		public SR_3259_ClansClientInvite_Decline(int clanId, int inviteId) : base(3259) {
			// The order matches the accept message. Only the number given to the base constructor
			// changes the meaning.
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(inviteId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This is false by default, so it also covers the case where no reply was parsed.
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
