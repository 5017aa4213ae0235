/*
 * Sends a short count and then each id as an int. The reply buffer goes to COMPLETE listeners
 * unparsed, leaving its decoding to them. A null list throws at the Count access.
 */
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.playerInfo
{
	public class SR_1008_GetPlayerHearts : SocketRequest_Adv
	{
		private ByteArray _buffer;

		public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();

		public SR_1008_GetPlayerHearts(List<int> list) : base(1008)
		{
			_sendBuffer.WriteShort(list.Count);
			foreach (int item in list)
			{
				_sendBuffer.WriteInt(item);
			}
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_buffer);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_buffer = receiveBuffer;
		}
	}
}
