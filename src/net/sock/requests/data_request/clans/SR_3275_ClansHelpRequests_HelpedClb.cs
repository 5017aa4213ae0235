/*
 * Handles a pushed message naming a clan, a help request and the gid that helped, and sends all
 * three to COMPLETE.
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
	///  Кто то оказал помощь
	/// </summary>
	public class SR_3275_ClansHelpRequests_HelpedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _requestId;
		private int _helperGid;

		public Signal<int, int, int> COMPLETE = new Signal<int, int, int>();
		
		public SR_3275_ClansHelpRequests_HelpedClb() : base(3275) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// The values are dispatched exactly as read from the message.
			COMPLETE.dispatch(_clanId, _requestId, _helperGid);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			_requestId = receiveBuffer.ReadInt();
			// The helper gid is the third int. Swapping the reads would deliver the request id in
			// its place without any error.
			_helperGid = receiveBuffer.ReadInt();
			
		}

	}

}
