/*
 * Claims what the party found, with an empty payload, and passes the reward item list from the
 * reply to COMPLETE listeners on completion.
 */
using System;
using System.Collections.Generic;
using Brirerix.items;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1910 ---- 2016.07.02 17:40 ----
	 * class   : SR_1910_PartyGetAward
	 *
	 * 派对，获得发现的东西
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
	public class SR_1910_PartyGetAward : SocketRequest_Adv
	{
		private List<ItemPoint> _awards;

		public org.osflash.signals.Promise<List<ItemPoint>> COMPLETE = new org.osflash.signals.Promise<List<ItemPoint>>();

		public SR_1910_PartyGetAward()
			: base(1910)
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
			// The entry count is read as a short, not a byte, and before any entry because
			// arguments evaluate left to right.
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
