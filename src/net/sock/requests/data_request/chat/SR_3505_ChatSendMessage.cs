/*
 * Sends a room id followed by the message text written by WriteStringInt, and reads one boolean
 * reply that COMPLETE receives.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;

namespace Brirerix.net.sock.requests.data_request.chat
{
	public class SR_3505_ChatSendMessage: SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();
		
		private bool _isAccess;

		public SR_3505_ChatSendMessage(RoomId roomId, string message) : base(3505)
		{
			RoomUtils.roomId_toBuffer(roomId, _sendBuffer);
			_sendBuffer.WriteStringInt(message);
		}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			// False until a reply has been read.
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
