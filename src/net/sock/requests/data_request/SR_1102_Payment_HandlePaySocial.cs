/*
 * Sends the chosen social good's uid as an int under request 1102, then parses the reply into a
 * list of bought-item models and hands that list to COMPLETE listeners on completion.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.proxy.payment;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 1102 ---- 2016.7.7 ----
	 * class   : SR_1102_Payment_HandlePaySocial
	 *
	 * 支付，购买社交物品
	 *
	 * （from client）
	 * @field Int 购买的商品
	 *
	 * （to client）
	 * @field Short Len
	 * loop(Len)
	 * {
	 * 	已购物品
	 * }
	 */
	public class SR_1102_Payment_HandlePaySocial : SocketRequest_Adv
	{
		public Promise<List<PayBoughtModel>> COMPLETE = new Promise<List<PayBoughtModel>>();
		/// <summary>
		/// Created with the object, so listeners get an empty list rather than null when the
		/// reply's count is zero or negative.
		/// </summary>
		private List<PayBoughtModel> _buyed = new List<PayBoughtModel>();

		public SR_1102_Payment_HandlePaySocial(int goodUid) : base(1102)
		{
			_sendBuffer.WriteInt(goodUid);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_buyed);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			var length = receiveBuffer.ReadShort();
			while (length > 0)
			{
				var obj = PayUtils.BoughtModelFromBuffer(receiveBuffer);
				_buyed.Add(obj);
				--length;
			}
		}
	}
}
