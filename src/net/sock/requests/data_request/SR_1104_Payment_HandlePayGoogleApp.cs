using System;
using System.Collections.Generic;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 1104 ---- 2016.7.27 ----
	 * class   : SR_1104_Payment_HandlePayGoogleApp
	 *
	 * 支付请求，购买谷歌支付内容
	 *
	 * （from client）
	 * Short 	payInfo.Length
	 * String	json格式的支付信息
	 * 	{ 	// 这个是android的格式
	 * 		"orderId"                 : "",
	 * 		"purchaseToken"           : "",
	 * 		...
	 *	}
	 *
	 * （to client）
	 * @field Byte state
	 * @field Int goodUid
	 * 如果 state 为 1
	 * @field ArrayByte buyd
	 *
	 */
	public class SR_1104_Payment_HandlePayGoogleApp : SocketRequest_Adv
	{
		private int _state;
		private int _goodUid = -1;
		private List<ItemPoint> _buyed;

		public Promise<int, int, List<ItemPoint>> COMPLETE = new Promise<int, int, List<ItemPoint>>();

		public SR_1104_Payment_HandlePayGoogleApp(string payInfo)
			: base(1104)
		{
			_sendBuffer.WriteStringShort(payInfo);
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			// Dispatch order is goodUid then state, the reverse of the read order.
			COMPLETE.dispatch(_goodUid, _state, _buyed);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_state = receiveBuffer.ReadByte();
			_goodUid = receiveBuffer.ReadInt();
			// 接受物品
			if (_state == 1)
			{
				_buyed = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
			}
		}
	}
}
