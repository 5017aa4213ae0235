/*
 * Sends a virtual good's uid as an int under request 1103 and passes the items granted in the
 * reply to COMPLETE listeners.
 */
using System;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 1103 ---- 2016.7.7 ----
	 * class   : SR_1103_Payment_HandlePayVirtual
	 *
	 * 支付请求，购买虚拟物品（非社交）
	 *
	 * （from client）
	 * 购买物品的Id
	 *
	 * （to client）
	 * Byte     Len
	 * loop(Len)
	 * {
	 * 		Byte     type
	 * 		Short    uid
	 * 		Int      count
	 * }
	 *
	 */
	public class SR_1103_Payment_HandlePayVirtual : SocketRequest_Adv
	{
		private List<ItemPoint> _buyed;

		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

		public SR_1103_Payment_HandlePayVirtual(int goodUid) : base(1103)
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
			// ReadByte runs before fromBufferToList reads any entries, since C# evaluates
			// arguments left to right, so the count comes from the byte that comes before the
			// list.
			_buyed = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
		}
	}
}
