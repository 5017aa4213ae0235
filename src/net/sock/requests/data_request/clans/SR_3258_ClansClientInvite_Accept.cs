/*
 * Sends a clan id and an invite id to accept an invite, then passes the single boolean from the
 * reply to COMPLETE.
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
	///  Согласиться на вступление в клан по инвайту
	/// </summary>
	public class SR_3258_ClansClientInvite_Accept : global::Glib.socket.SocketRequest_Adv {
		public SR_3258_ClansClientInvite_Accept(int clanId, int inviteId) : base(3258) {
			// The payload is two ints in fixed order, clan id first, identical in shape to the
			// invite-decline message.
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(inviteId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// Only one boolean is read; the reply brings back no clan data.
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
