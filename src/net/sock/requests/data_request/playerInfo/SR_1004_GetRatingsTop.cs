/*
 * Sends a rating key string and reads a short count, followed by that many int gids. The gids are
 * dispatched in order through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.playerInfo
{
	public class SR_1004_GetRatingsTop : SocketRequest_Adv
	{
		private List<int> _gids;

		public Promise<List<int>> COMPLETE = new Promise<List<int>>();

		public SR_1004_GetRatingsTop(string ratingKey) : base(1004)
		{
			_sendBuffer.WriteString(ratingKey, true);
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_gids);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// A new list is made on each _handle call, so a count of zero or less gives an empty
			// list rather than null.
			_gids = new List<int>();
			int num = receiveBuffer.ReadShort();
			while (num > 0)
			{
				_gids.Add(receiveBuffer.ReadInt());
				num--;
			}
		}
	}
}
