/*
 * Sends a message uid as an int. The reply is a short count followed by that many award entries,
 * which ItemUtils.fromBufferToList turns into ItemPoints for COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2402_UserMessagesHandle : SocketRequest_Adv
	{
		private List<ItemPoint> _awards;

		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

		public SR_2402_UserMessagesHandle(int messageUid) : base(2402)
		{
			_sendBuffer.WriteInt(messageUid);
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_awards);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// The count is read before the list call runs, because the argument is evaluated
			// first. The entries that follow are then left for fromBufferToList to consume.
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
