/*
 * Completes the party order with an empty payload and passes the reward items from the reply,
 * built by ItemUtils, to COMPLETE listeners.
 */
using System;
using Glib.socket;
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1909 ---- 2016.07.03 14:19 ----
	 * class   : SR_1909_PartyOrderComplete
	 *
     * 完成派对跑腿订单的请求
	 *
	 * （from client）
	 *
	 * （to client）
	 * Short 	$itemLen
	 * list($itemLen)
	 * {
	 * 		Byte     type
	 * 		Short    uid
	 * 		Int      count
	 * }
	 *
	 */
	public class SR_1909_PartyOrderComplete : SocketRequest_Adv
	{
		private List<ItemPoint> _awards;

		public org.osflash.signals.Promise<List<ItemPoint>> COMPLETE = new org.osflash.signals.Promise<List<ItemPoint>>();

		public SR_1909_PartyOrderComplete()
			: base(1909)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_awards);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// Unlike the byte-counted lists in the payment and order requests, this list's count
			// is a short, read before the entries because arguments evaluate left to right.
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
