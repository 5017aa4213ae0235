/*
 * Built with no payload. Each incoming message carries a room id and one chat message, laid out
 * like the history entries in SR_3504_ChatConnect, and both go to the COMPLETE signal.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;

namespace Brirerix.net.sock.requests.data_request.chat
{
	public class SR_3506_ChatMessageReceived: SocketRequest_Callback
	{
		public Signal<RoomId, ChatMessage>    COMPLETE = new Signal<RoomId, ChatMessage> ();

		private RoomId _roomId;
		private ChatMessage _message;

		public SR_3506_ChatMessageReceived(): base(3506) { }
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_roomId, _message);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_roomId = RoomUtils.roomId_fromBuffer(receiveBuffer);
			// A new ChatMessage is made for each message, so one already dispatched is not changed
			// by the next.
			_message = new ChatMessage(-1, 0, null, -1);
			_message.id        = receiveBuffer.ReadInt();
			_message.sender    = receiveBuffer.ReadInt();
			_message.timestamp = receiveBuffer.ReadInt();
			// This is the length prefix for the text read next.
			int length = receiveBuffer.ReadInt();
			_message.text = receiveBuffer.ReadUTF(length);
		}
	}
}
