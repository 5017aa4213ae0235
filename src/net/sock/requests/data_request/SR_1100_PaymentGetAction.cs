/*
 * Reads one short from the incoming message as the payment id and passes it to COMPLETE listeners
 * when completion is handled.
 */
using Brirerix.items;
using Brirerix.model.proxy.payment;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 1100 ---- 2016.7.7 ----
	 * class   : SR_1100_PaymentGetAction
	 *
	 * 支付，请求添加支付信息
	 *
	 * （from client）
	 * 无
	 *
	 * （to client）
	 * @field Short    PaymentId
	 */
	public class SR_1100_PaymentGetAction : SocketRequest_Callback
	{
		public Signal<int> COMPLETE = new Signal<int>();

		/// <summary>
		/// -1 is what listeners receive if completion runs before _handle has stored an id.
		/// </summary>
		private int _paymentId = -1;

		public SR_1100_PaymentGetAction()
			: base(1100)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_paymentId);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_paymentId = receiveBuffer.ReadShort();
		}
	}
}
