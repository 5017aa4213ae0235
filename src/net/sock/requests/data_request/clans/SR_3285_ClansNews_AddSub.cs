/*
 * Sends a clan id to subscribe to clan notice updates and passes the boolean from the reply to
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
	///  Подписка на обновления клановых уведомлений
	/// </summary>
	public class SR_3285_ClansNews_AddSub : global::Glib.socket.SocketRequest_Adv {
		public SR_3285_ClansNews_AddSub(int clanId) : base(3285) {
			// This has the same single-int payload as the other subscribe messages. Only the
			// number given to the base constructor differs.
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
			// This one boolean is the whole reply.
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
