/*
 * Buys or activates an order slot: the constructor writes the module id as a short, and the
 * reply's boolean is passed to COMPLETE listeners to say whether it worked.
 */
using Brirerix.model.orders;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.orders
{
	/**
	 * 502 ---- 2016.03.14  上午10:46 ----
	 * class   : SR_502_OrdersControlActivate
	 *
	 * 跑腿，激活SLOT（购买SLOT）
	 *
	 * （from client）
	 *
	 * Short ModuleId
	 *
	 * （to client）
	 * Bool Is_Success // 设置是否成功
	 *
	 */
	public class SR_502_OrdersControlActivate : SocketRequest_Adv
	{
		/// <summary>
		/// False until _handle reads the reply.
		/// </summary>
		private bool _isSuccess;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_502_OrdersControlActivate(int moduleId) : base(502)
		{
			_sendBuffer.WriteShort(moduleId);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isSuccess);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isSuccess = receiveBuffer.ReadBoolean();
		}
	}
}
