/*
 * Sends a room id. If the reply grants access, it fills a Room with member gids and message
 * history. COMPLETE receives the flag and the room.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;

namespace Brirerix.net.sock.requests.data_request.chat{
	public class SR_3504_ChatConnect: SocketRequest_Adv
	{
		public Promise<bool, Room> COMPLETE = new Promise<bool, Room>();
		
		private bool _isAccess;
		private Room _room;

		public SR_3504_ChatConnect(RoomId roomId) : base(3504)
		{
			// The room is created before sending, so the dispatched room carries the requested id
			// even when access is refused, with no gids or messages added.
			_room = new Room();
			_room.id = roomId;

			RoomUtils.roomId_toBuffer(roomId, _sendBuffer);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _room);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isAccess = receiveBuffer.ReadBoolean();
			
			if(_isAccess) {
				// The member count is a byte, while the message count in the next loop is an int.
				for (int length = receiveBuffer.ReadByte(); length > 0; --length) {
					_room.gids.Add(receiveBuffer.ReadInt());
				}
				
				for (int length = receiveBuffer.ReadInt(); length > 0; --length) {
					// Every field read below is assigned after construction.
					ChatMessage chatMessage = new ChatMessage(-1, 0, null, -1);
					chatMessage.id = receiveBuffer.ReadInt();
					chatMessage.sender = receiveBuffer.ReadInt();
					chatMessage.timestamp = receiveBuffer.ReadInt();
					// Each message text is length-prefixed: an int length, then ReadUTF reads the
					// text using that length.
					int textLength = receiveBuffer.ReadInt();
					chatMessage.text = receiveBuffer.ReadUTF(textLength);
					_room.messages.Add(chatMessage);
				}
			}
		}
	}
}
