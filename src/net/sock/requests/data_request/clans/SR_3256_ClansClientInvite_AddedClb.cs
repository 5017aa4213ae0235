/*
 * Handles a pushed message that carries a clan id and an invite id. The empty constructor sends
 * nothing, and both ints are sent to COMPLETE after handling.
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
	///  Мне отправили приглашение в клан
	/// </summary>
	public class SR_3256_ClansClientInvite_AddedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _inviteId;

		public Signal<int, int> COMPLETE = new Signal<int, int>();
		
		public SR_3256_ClansClientInvite_AddedClb() : base(3256) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// Both values are zero if no message was handled.
			COMPLETE.dispatch(_clanId, _inviteId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// Each handled message overwrites both fields. They are ints, so listeners receive
			// copies of the values at dispatch time.
			_clanId = receiveBuffer.ReadInt();
			_inviteId = receiveBuffer.ReadInt();
			
		}

	}

}
