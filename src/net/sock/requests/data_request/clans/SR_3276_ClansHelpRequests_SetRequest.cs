/*
 * Sends a clan id followed by an item serialized by the item itself. It then reads a success flag
 * and, only on success, a new request id, and sends both to COMPLETE.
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
	///  Запросить помощь у клана
	/// </summary>
	public class SR_3276_ClansHelpRequests_SetRequest : global::Glib.socket.SocketRequest_Adv {
		public SR_3276_ClansHelpRequests_SetRequest(int clanId, ItemPoint item) : base(3276) {
			_sendBuffer.WriteInt(clanId);
			// The item writes its own bytes after the clan id, so the length of the message
			// depends on ItemPoint.toBuffer.
			item.toBuffer(_sendBuffer);
		}

		private bool _isAccess;
		public Promise<bool, int> COMPLETE = new Promise<bool, int>();
		/// <summary>
		/// Listeners get -1 for the id whenever the flag is false, because it is then never read.
		/// </summary>
		private int _requestId = -1;
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _requestId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			if (_isAccess) {
				_requestId = receiveBuffer.ReadInt();
			}
			
		}

	}

}
