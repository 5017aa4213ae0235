/*
 * Sends a mining action for one bot and passes the boolean in the reply to COMPLETE listeners; the
 * constructor builds the layout of the payload.
 */
using System;
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 3103 ---- 2016.11.15 18:36 ----
	 * class   : SR_3103_MetaBotsHandle
	 *
	 * 机器人，挖矿
	 *
	 * （from client）
	 * ItemPoint[] items
	 * Short botId
	 * Byte clickIndex
	 * Byte clickCount
	 *
	 * （to client）
	 * Bool Is_Access
	 *
	 */
	public class SR_3103_MetaBotsHandle : SocketRequest_Adv
	{
		private bool _isAccess;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_3103_MetaBotsHandle(List<ItemPoint> items, int botId, int clickIndex, int clickCount) : base(3103)
		{
			// A null list is sent as a count of 0 with no entries; for two items the payload is
			// the byte 2, both items, then botId, clickIndex and clickCount.
			_sendBuffer.WriteByte(items != null ? items.Count : 0);
			if (items != null && items.Count > 0)
			{
				foreach (var item in items)
				{
					item.toBuffer(_sendBuffer);
				}
			}
			_sendBuffer.WriteShort(botId);
			_sendBuffer.WriteByte(clickIndex);
			_sendBuffer.WriteByte(clickCount);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
