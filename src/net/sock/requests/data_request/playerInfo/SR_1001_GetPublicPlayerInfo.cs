/*
 * Sends a short count of gids and then each gid as an int. The raw reply buffer goes to COMPLETE
 * listeners unparsed, so they must decode it themselves. A null list throws at the Count access.
 */
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.playerInfo
{
	public class SR_1001_GetPublicPlayerInfo : SocketRequest_Adv
	{
		private ByteArray _buffer;

		public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();

		public SR_1001_GetPublicPlayerInfo(List<int> gids) : base(1001)
		{
			_sendBuffer.WriteShort(gids.Count);
			foreach (int gid in gids)
			{
				_sendBuffer.WriteInt(gid);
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
