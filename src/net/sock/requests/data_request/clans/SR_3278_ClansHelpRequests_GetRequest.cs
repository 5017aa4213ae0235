/*
 * Sends a request id, reads a success flag and, only on success, one item parsed by
 * ItemUtils.fromBuffer. It then sends both to COMPLETE.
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
	///  Запросить награды
	/// </summary>
	public class SR_3278_ClansHelpRequests_GetRequest : global::Glib.socket.SocketRequest_Adv {
		public SR_3278_ClansHelpRequests_GetRequest(int requestId) : base(3278) {
			_sendBuffer.WriteInt(requestId);
		}

		private bool _isAccess;
		private ItemPoint _awards;
		public Promise<bool, ItemPoint> COMPLETE = new Promise<bool, ItemPoint>();
		protected override void _handleComplete() {
			base._handleComplete();
			// Both values come only from _handle. Without a parsed reply they are false and null.
			COMPLETE.dispatch(_isAccess, _awards);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			// _awards stays null unless the flag is true, so listeners should check the flag
			// before using it.
			if (_isAccess) {
				_awards = Brirerix.items.ItemUtils.fromBuffer(receiveBuffer);
			}
			
		}

	}

}
