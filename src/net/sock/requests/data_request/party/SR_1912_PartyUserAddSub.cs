using System;
using Glib.socket;
using Brirerix.items;
using Brirerix.modules.party.data;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1912 ---- 2016.07.04 14:56 ----
	 * class   : SR_1912_PartyUserAddSub
	 *
	 * 通知其他玩家添加了订阅
	 *
	 * （from client）
	 *
	 * Int gid
	 *
	 *
	 * （to client）
	 * Int gid
	 * Short 	$itemLen
	 * list($itemLen)
	 * {
	 * 		Byte     type
	 * 		Short    uid
	 * 		Int      count
	 * }
	 * Byte 	Subscribed_Count
	 *
	 */
	public class SR_1912_PartyUserAddSub : SocketRequest_Adv
	{
		private PartyInfo _info;

		public org.osflash.signals.Promise<int, PartyInfo> COMPLETE = new org.osflash.signals.Promise<int, PartyInfo>();

		/// <summary>
		/// Stays -1 if no reply is handled before completion.
		/// </summary>
		private int _gid = -1; 

		public SR_1912_PartyUserAddSub(int gid) : base(1912)
		{
			_sendBuffer.WriteInt(gid);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_gid, _info);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

			_gid = receiveBuffer.ReadInt();
            _info = PartyInfo.fromBuffer(receiveBuffer);
		}
	}
}
