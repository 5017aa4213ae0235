using System;
using System.Collections.Generic;
using Brirerix.items;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1908 ---- 2016.07.02 17:40 ----
	 * class   : SR_1908_PartyActualOrderTime
	 *
	 * 派对，更新时间
	 *
	 * （to client）
	 * Int time
	 * 如果时间为0
	 * Byte partyState
	 * 如果 partyState 为 4
	 * Short $itemLen
	 * list($itemLen)
	 * {
	 * 		Byte type
	 * 		Short uid
	 * 		Int count
	 * }
	 * 结束
	 *
	 */
	public class SR_1908_PartyActualOrderTime : SocketRequest_Adv
	{
		private int _lifetime;
		private int _state;
		private List<ItemPoint> _awards;

		public org.osflash.signals.Promise<int, int, List<ItemPoint>> COMPLETE = new org.osflash.signals.Promise<int, int, List<ItemPoint>>();

		public SR_1908_PartyActualOrderTime()
			: base(1908)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_lifetime, _state, _awards);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_lifetime = receiveBuffer.ReadInt();
			if (_lifetime == 0)
			{
				_state = receiveBuffer.ReadByte();
				// Awards are sent only for state 4; for any other state _awards stays null.
				if (_state == 4)
				{
					// This list uses a short count, unlike the byte count of other award lists.
					_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
				}
			}
		}
	}
}
