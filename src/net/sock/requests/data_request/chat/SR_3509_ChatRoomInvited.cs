/*
 * Built with no payload. Each incoming message holds only a room id, read through RoomUtils and
 * dispatched through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;

namespace Brirerix.net.sock.requests.data_request.chat
{
	public class SR_3509_ChatRoomInvited: SocketRequest_Callback
	{
		public Signal<RoomId>    COMPLETE = new Signal<RoomId>();
		
		/// <summary>
		/// Keeps the room id from the last message read.
		/// </summary>
		private RoomId _roomId;
		
		public SR_3509_ChatRoomInvited() : base(3509) {}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_roomId);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_roomId = RoomUtils.roomId_fromBuffer(receiveBuffer);
		}
	}
}
