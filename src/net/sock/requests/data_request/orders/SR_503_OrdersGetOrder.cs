/*
 * Requests the order for one module by writing its id as a short, lets OrderModel parse the whole
 * reply into one order, and hands that order to COMPLETE listeners.
 */
using Brirerix.model.orders;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.orders
{
	/**
	 * 503 ---- 2016.08.18 15:00 ----
	 * class   : SR_503_OrdersGetOrder
	 *
	 * 跑腿，索取订单
	 *
	 * （from client）
	 *
	 * Short ModuleId
	 *
	 * （to client）
	 * 返回订单数据
	 *
	 */
	public class SR_503_OrdersGetOrder : SocketRequest_Adv
	{
		/// <summary>
		/// Null until a reply has been parsed.
		/// </summary>
		private OrderModel _order;

		public org.osflash.signals.Promise<OrderModel> COMPLETE = new org.osflash.signals.Promise<OrderModel>();

		public SR_503_OrdersGetOrder(int moduleId) : base(503)
		{
			_sendBuffer.WriteShort(moduleId);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_order);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// 返回订单数据
			_order = OrderModel.fromBuffer(receiveBuffer);
		}
	}
}
