/*
 * Declines the order for one module and passes the reply's int time and short next-order id to
 * COMPLETE listeners, in that order.
 */
using Brirerix.model.orders;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.orders
{
	/**
	 * 505 ---- 2016.08.18 17:30 ----
	 * class   : SR_505_OrdersDeclineOrder
	 *
	 * 跑腿，拒绝订单
	 *
	 * （from client）
	 *
	 * Short ModuleId
	 *
	 * （to client）
	 * Int Time
	 * Short skipUid     //下一个订单的id
	 *
	 */
	public class SR_505_OrdersDeclineOrder : SocketRequest_Adv
	{
		private int _time;
		private int _skip_id;

		public org.osflash.signals.Promise<int, int> COMPLETE = new org.osflash.signals.Promise<int, int>();

		public SR_505_OrdersDeclineOrder(int moduleId) : base(505)
		{
			_sendBuffer.WriteShort(moduleId);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_time, _skip_id);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_time = receiveBuffer.ReadInt();
			// The short is widened into an int field, and it must be read after the time.
			_skip_id = receiveBuffer.ReadShort();
		}
	}
}
