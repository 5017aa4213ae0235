/*
 * Built with no payload. Each incoming message is a room id followed by an int gid, dispatched
 * through COMPLETE. It has the same layout as SR_3507_ChatUserAdded and differs only in the code
 * passed to the base.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;

namespace Brirerix.net.sock.requests.data_request.chat
{
	public class SR_3508_ChatUserRemoved: SocketRequest_Callback
	{
		public Signal<RoomId, int> COMPLETE = new Signal<RoomId, int>();

		private RoomId _roomId;
		private int _gid;
		
		public SR_3508_ChatUserRemoved() : base(3508) {}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_roomId, _gid);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_roomId = RoomUtils.roomId_fromBuffer(receiveBuffer);
			// Read directly after the room id.
			_gid = receiveBuffer.ReadInt();
		}
	}
}
