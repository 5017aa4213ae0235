/*
 * Sends request 501 with an empty payload to activate orders and passes the reply's single boolean
 * to COMPLETE listeners on completion.
 */
using Brirerix.model.orders;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.orders
{
	/**
	 * 501 ---- 2016.03.14  上午10:46 ----
	 * class   : SR_501_OrdersActivate
	 *
	 * 跑腿，激活
	 *
	 * （from client） 无
	 *
	 * （to client）
	 * Bool Is_Access
	 *
	 */
	public class SR_501_OrdersActivate : SocketRequest_Adv
	{
		/// <summary>
		/// False until a reply is parsed; after that, listeners receive the server's answer.
		/// </summary>
		private bool _isSuccess;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_501_OrdersActivate()
			: base(501)
		{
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
