/*
 * Sends an empty request and builds a ChatStateInfo from two short-counted lists in the reply. The
 * first holds room history entries; the second holds room ids that go into p2plist.
 */
using Glib.socket;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.chat{
	public class SR_3500_ChatInit: SocketRequest_Adv
	{
		
		public Promise<ChatStateInfo> COMPLETE = new Promise<ChatStateInfo>();
		
		private ChatStateInfo _info;
		
		public SR_3500_ChatInit() : base(3500) { }

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);

			_info = new ChatStateInfo();

			for (int length = receiveBuffer.ReadShort(); length > 0; --length) {
				PlayerRoomInfo roomHistory = new PlayerRoomInfo();
				// Each history entry is a room id in RoomUtils' layout followed by an int view
				// time.
				roomHistory.room_id = RoomUtils.roomId_fromBuffer(receiveBuffer);
				roomHistory.view_time = receiveBuffer.ReadInt();
				_info.rooms_history.Add(roomHistory);
			}
			
			// This loop starts only after every history entry has been read. A count of 0 adds
			// nothing.
			for (int length = receiveBuffer.ReadShort(); length > 0; --length) {
				_info.p2plist.Add(RoomUtils.roomId_fromBuffer(receiveBuffer));
			}
		}
	}
}
