/*
 * Sends a clan id and an invite id, then reads one boolean from the reply and passes it to
 * COMPLETE listeners when the base class signals completion.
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
	///  Удаление из списка инвайтов
	/// </summary>
	public class SR_3245_ClansInvites_Remove : global::Glib.socket.SocketRequest_Adv {
		public SR_3245_ClansInvites_Remove(int clanId, int inviteId) : base(3245) {
			// Both ints go out in this fixed order with no tags, so swapping the arguments or the
			// two writes changes what the message means.
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(inviteId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			// Sends whatever _handle stored, so if no reply was parsed the listeners receive
			// false.
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
