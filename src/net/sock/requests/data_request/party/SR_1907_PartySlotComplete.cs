/*
 * Completes a party slot by writing its index as a byte and passes the reply's success flag to
 * COMPLETE listeners on completion.
 */
using System;
using Glib.socket;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1907 ---- 2016.07.02 17:40 ----
	 * class   : SR_1907_PartySlotComplete
	 *
	 * 派对，激活派对
	 *
	 * （from client）
	 * Byte slotIndex
	 *
	 * （to client）
	 * 成功与否
	 *
	 */
	public class SR_1907_PartySlotComplete : SocketRequest_Adv
	{
		/// <summary>
		/// False until _handle reads the reply, so an early completion reports failure.
		/// </summary>
		private bool _success;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_1907_PartySlotComplete(int slotIndex) : base(1907)
		{
			_sendBuffer.WriteByte(slotIndex);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_success);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_success = receiveBuffer.ReadBoolean();
		}
	}
}
