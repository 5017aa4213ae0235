using System;
using System.Collections.Generic;
using Brirerix.model.proxy.payment;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 107 ---- 2016.7.07 15:14 ----
	 * class   : SR_107_PaymentInit
	 *
	 * 支付，进入游戏初始化
	 *
	 * （to client）
	 * 随后进入循环
	 *
	 * Byte countPayment
	 * loop($countPayment)
	 * {
	 * 		Short                   id
	 * 		Int                     timestamp
	 * 		Short                   countBought
	 * 		loop($countBought)
	 * 		{
	 * 			Short               goodId
	 * 			Short               count
	 * 		}
	 * }
	 *
	 * （to client）
	 * 支付_已购物品
	 *
	 * Short currentLen
	 *
	 * loop(     $currentLen)
	 * {
	 * 		ByteGoodType tp
	 * 		data()
	 * 		{
	 *
	 * 		   case tp of
	 * 		   Social:
	 * 		   {
	 * 			   Int goodUid
	 * 		   }
	 * 		   case Virtual:
	 * 		   {
	 * 			   Byte 		$itemLength
	 * 			   loop($itemLength)
	 * 			   {
	 * 					Byte 	GoodsType    //道具类型
	 * 					Short   GoodsUID     //道具UID
	 * 					Short   GoodsAmount  // 数量
	 * 			   }
	 * 		   }
	 *
	 * 		}
	 * }
	 *
	 */
	public class SR_107_PaymentInit : SocketRequest_Adv
	{
		public org.osflash.signals.Promise<List<PayShopStateModel>, List<PayBoughtModel>> COMPLETE = new org.osflash.signals.Promise<List<PayShopStateModel>, List<PayBoughtModel>>();

		private List<PayShopStateModel> _payments = new List<PayShopStateModel>();
		private List<PayBoughtModel> _buyed = new List<PayBoughtModel>();

		public SR_107_PaymentInit()
			: base(107)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_payments, _buyed);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// 接收支付APP时间
			var countPayment = receiveBuffer.ReadByte();
			while (countPayment > 0)
			{
				var state = new PayShopStateModel();
				state.Uid = receiveBuffer.ReadShort();
				state.Timestamp = receiveBuffer.ReadInt();
				var countBought = receiveBuffer.ReadShort();
				// Bought stays null when the count is zero, so consumers must allow a missing
				// dictionary.
				if (countBought > 0)
				{
					state.Bought = new Dictionary<int, PayBoughtItem>();
				}
				while (countBought > 0)
				{
					var bought = new PayBoughtItem();
					bought.GoodId = receiveBuffer.ReadShort();
					bought.Count = receiveBuffer.ReadShort();
					// Keyed by goodId, so a repeated goodId keeps only the last entry.
					state.Bought[bought.GoodId] = bought;

					--countBought;
				}
				// The payment count is one byte, so at most 255 states are read.
				_payments.Add(state);
				--countPayment;
			}
			// 接收已经购买的物品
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
