/*
 * Sends a short count followed by each gid as an int. The receive buffer is handed to COMPLETE
 * without being parsed, so subscribers must read its layout themselves.
 */
using System;
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3202_ClansGetClanId: SocketRequest_Adv
	{
		public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();
		private ByteArray _buffer;
		
		public SR_3202_ClansGetClanId(List<int> gids) : base(3202) {
			_sendBuffer.WriteShort(gids.Count);
			foreach (int gid in gids) {
				_sendBuffer.WriteInt(gid);
			}
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_buffer);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// Nothing is read here; the buffer is only stored for dispatch.
			_buffer = receiveBuffer;
		}
	}
}
