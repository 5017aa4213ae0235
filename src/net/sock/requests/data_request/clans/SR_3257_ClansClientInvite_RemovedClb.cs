/*
 * Handles a pushed message with a clan id and an invite id and sends them to COMPLETE.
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
	///  Удаленик с инвайта мне
	/// </summary>
	public class SR_3257_ClansClientInvite_RemovedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _inviteId;

		public Signal<int, int> COMPLETE = new Signal<int, int>();
		
		public SR_3257_ClansClientInvite_RemovedClb() : base(3257) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// The values are dispatched as read, with no lookup or checks.
			COMPLETE.dispatch(_clanId, _inviteId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// This has the same layout as the invite-added message. Only the number given to the
			// base constructor differs, so the two cannot be told apart by payload.
			_clanId = receiveBuffer.ReadInt();
			_inviteId = receiveBuffer.ReadInt();
			
		}

	}

}
