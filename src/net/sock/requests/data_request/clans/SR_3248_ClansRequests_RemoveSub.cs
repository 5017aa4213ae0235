/*
 * Sends a clan id to drop the join-request subscription and passes the boolean from the reply to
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
	///  Отписка на обновления запросов на вступление
	/// </summary>
	public class SR_3248_ClansRequests_RemoveSub : global::Glib.socket.SocketRequest_Adv {
		public SR_3248_ClansRequests_RemoveSub(int clanId) : base(3248) {
			// This has the same single-int payload as the subscribe message. Only the number given
			// to the base constructor tells the two apart.
			_sendBuffer.WriteInt(clanId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// This is the whole reply, one boolean.
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
