/*
 * Sends a payment id as a short and a behavior key as a string under request 1201, reads back one
 * boolean and passes it to COMPLETE listeners once the request completes.
 */
using System;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 1201 ---- 2016.7.7 ----
	 * class   : SR_1201_PaymentBActualBuyed
	 *
	 * 支付请求、下个商品
	 *
	 * （from client）
	 * Short paymentId
	 * String behaviorKey
	 *
	 * （to client）
	 * @field Bool
	 */
	public class SR_1201_PaymentBActualBuyed : SocketRequest_Adv
	{
		/// <summary>
		/// Holds false until _handle reads the reply, so an early completion reports false.
		/// </summary>
		private bool _isActual;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_1201_PaymentBActualBuyed(int paymentId, string behaviorKey)
			: base(1201)
		{
			_sendBuffer.WriteShort(paymentId);
			_sendBuffer.WriteString(behaviorKey, true);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isActual);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isActual = receiveBuffer.ReadBoolean();
		}
	}
}
