/*
 * Sends a room id through RoomUtils and reads one boolean reply, which _handleComplete passes to
 * COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.chat.data;
using Brirerix.modules.chat.utils;

namespace Brirerix.net.sock.requests.data_request.chat
{
	public class SR_3510_ChatDisconnect: SocketRequest_Adv
	{
		public Promise<bool>    COMPLETE = new Promise<bool>();

		/// <summary>
		/// False until a reply has been read.
		/// </summary>
		private bool _isAccess;

		public SR_3510_ChatDisconnect(RoomId roomId) : base(3510)
		{
			RoomUtils.roomId_toBuffer(roomId, _sendBuffer);
		}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
