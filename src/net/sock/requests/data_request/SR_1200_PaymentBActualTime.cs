/*
 * Asks for the time of one payment entry: the constructor writes the payment id as a short and the
 * behavior key as a string, and the reply's single int is passed to COMPLETE listeners.
 */
using System;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 1200 ---- 2016.7.7 ----
	 * class   : SR_1200_PaymentBActualTime
	 *
	 * 支付请求, 获取商品的时间
	 *
	 * （from client）
	 * Short paymentId
	 * String behaviorKey
	 *
	 * （to client）
	 * @field Int time
	 */
	public class SR_1200_PaymentBActualTime : SocketRequest_Adv
	{
		private int _time;

		public org.osflash.signals.Promise<int> COMPLETE = new org.osflash.signals.Promise<int>();

		public SR_1200_PaymentBActualTime(int paymentId, string behaviorKey)
			: base(1200)
		{
			_sendBuffer.WriteShort(paymentId);
			_sendBuffer.WriteString(behaviorKey, true);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_time);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// _time stays 0 if completion is dispatched before a reply is parsed.
			_time = receiveBuffer.ReadInt();
		}
	}
}
