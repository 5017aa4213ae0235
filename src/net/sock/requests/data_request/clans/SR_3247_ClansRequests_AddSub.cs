/*
 * Sends a clan id to subscribe to join-request updates and passes the single boolean from the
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
	///  Подписка на обновления запросов на вступление
	/// </summary>
	public class SR_3247_ClansRequests_AddSub : global::Glib.socket.SocketRequest_Adv {
		public SR_3247_ClansRequests_AddSub(int clanId) : base(3247) {
			_sendBuffer.WriteInt(clanId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This is false by default, so a completion without a parsed reply reports no access.
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// Only this boolean is read. Nothing else in the reply is consumed here.
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
