/*
 * Collects the rewards of one module's order, sending the module id as a short, and passes the
 * reply's item list to COMPLETE listeners.
 */
using Brirerix.model.orders;
using Glib.socket;
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request.orders
{
	public class SR_508_OrdersGetAwards : SocketRequest_Adv
	{
		private List<ItemPoint> _awards;

		public org.osflash.signals.Promise<List<ItemPoint>> COMPLETE = new org.osflash.signals.Promise<List<ItemPoint>>();

		public SR_508_OrdersGetAwards(int moduleId) : base(508)
		{
			_sendBuffer.WriteShort(moduleId);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_awards);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// The list starts with a byte count, which is read first because arguments evaluate
			// left to right.
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
		}
	}
}
