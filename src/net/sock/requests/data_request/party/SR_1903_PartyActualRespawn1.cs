using System;
using Brirerix.items;
using Glib.socket;
using Brirerix.modules.party.data;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1903 ---- 2016.07.02 17:40 ----
	 * class   : SR_1903_PartyActualRespawn1
	 *
	 * 派对取得执行中的派对
	 *
	 * （to client）
	 * Int time
	 *
	 * 如果时间为0，读取执行中的派对
	 * Byte orderTableId    //当前可能进行的派对
	 * Byte orderType       //当前可能进行的派对类型
	 * Short userGid        //玩家uid
	 * String nickName		//玩家昵称
	 * Short avatar			//玩家头像
	 * Byte slotCount		//位置
	 * Short cost           //这个派对花销
	 * Short gold
	 *
	 */
	public class SR_1903_PartyActualRespawn1 : SocketRequest_Adv
	{
		private int _lifetime;
		private PartyOrderInfo _order;

		public org.osflash.signals.Promise<int, PartyOrderInfo> COMPLETE = new org.osflash.signals.Promise<int, PartyOrderInfo>();

		public SR_1903_PartyActualRespawn1()
			: base(1903)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_lifetime, _order);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_lifetime = receiveBuffer.ReadInt();

			// A nonzero time means no order data was sent, so _order stays null.
			if (_lifetime == 0)
			{
				_order = PartyOrderInfo.fromBuffer_executed(receiveBuffer);
			}
		}
	}
}
