using Brirerix.model.orders;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.orders
{
	/**
	 * 504 ---- 2016.08.18 17:30 ----
	 * class   : SR_504_OrdersCompleteOrder
	 *
	 * 跑腿，提交订单
	 *
	 * （from client）
	 *
	 * Short ModuleId
	 *
	 * （to client）
	 * 无
	 *
	 */
	public class SR_504_OrdersCompleteOrder : SocketRequest_Adv
	{
		public SR_504_OrdersCompleteOrder(int moduleId) : base(504)
		{
			_sendBuffer.WriteShort(moduleId);
		}
	}
}
