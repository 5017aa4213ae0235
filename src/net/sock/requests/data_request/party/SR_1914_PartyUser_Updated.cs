using System;
using Glib.socket;
using Brirerix.items;
using Brirerix.modules.party.data;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1914 ---- 2016.07.04 14:56 ----
	 * class   : SR_1914_PartyUser_Updated
	 *
	 * 通知其他玩家派对更新
	 *
	 * （from client）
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
	public class SR_1914_PartyUser_Updated : SocketRequest_Callback
	{
		private PartyInfo _party;
        
		public org.osflash.signals.Signal<int, PartyInfo> COMPLETE = new org.osflash.signals.Signal<int, PartyInfo>();

		/// <summary>
		/// Stays -1 until a push is handled.
		/// </summary>
		private int _gid = -1; 

		public SR_1914_PartyUser_Updated() : base(1914) { }
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_gid, _party);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
            _gid = receiveBuffer.ReadInt();
			_party = PartyInfo.fromBuffer(receiveBuffer);
		}
	}
}
