/*
 * Sends a request id and a type byte, then reads a success flag and, on success, an int hearts
 * value. Both go to COMPLETE.
 */
using org.osflash.signals;
using Brirerix;
using System.Net.Sockets;
using Brirerix.items;

using Brirerix.modules;

using Brirerix.modules.clan.data;

namespace Brirerix.net.sock.requests.data_request.clans
{
	/// <summary>
	///  Помочь игроку с выбранным реквестом
	/// </summary>
	public class SR_3279_ClansHelpRequests_HelpRequest : global::Glib.socket.SocketRequest_Adv {
		public SR_3279_ClansHelpRequests_HelpRequest(int requestId, int type) : base(3279) {
			_sendBuffer.WriteInt(requestId);
			// The type is written as a byte after the int request id.
			_sendBuffer.WriteByte(type);
		}

		private bool _isAccess;
		private int _hearts;
		public Promise<bool, int> COMPLETE = new Promise<bool, int>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _hearts);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			if (_isAccess) {
				// The hearts value is read only after a true flag. Otherwise listeners get zero.
				_hearts = receiveBuffer.ReadInt();
			}
			
		}

	}

}
