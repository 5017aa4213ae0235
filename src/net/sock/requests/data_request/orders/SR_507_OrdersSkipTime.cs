/*
 * Pays to skip an order's wait by sending the module id and a cost item, then passes the reply's
 * time and cost to COMPLETE listeners.
 */
using Brirerix.model.orders;
using Glib.socket;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request.orders
{
	public class SR_507_OrdersSkipTime : SocketRequest_Adv
	{
		private int _time;
		private ItemPoint _cost;

		public org.osflash.signals.Promise<int, ItemPoint> COMPLETE = new org.osflash.signals.Promise<int, ItemPoint>();

		public SR_507_OrdersSkipTime(int moduleId, ItemPoint cost) : base(507)
		{
			_sendBuffer.WriteShort(moduleId);
			cost.toShortBuffer(_sendBuffer);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_time, _cost);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_time = receiveBuffer.ReadInt();
			// Listeners get the cost read from the reply; the constructor's cost is only written
			// out.
			_cost = ItemUtils.fromBufferElement(receiveBuffer);
		}
	}
}
