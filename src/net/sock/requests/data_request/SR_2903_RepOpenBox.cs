/*
 * Writes nothing into the send buffer. It reads a short count of awards, which
 * ItemUtils.fromBufferToList decodes into an ItemPoint list for COMPLETE. _awards stays null until
 * _handle runs.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2903_RepOpenBox : SocketRequest_Adv
	{
		private List<ItemPoint> _awards;

		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

		public SR_2903_RepOpenBox() : base(2903)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_awards);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
