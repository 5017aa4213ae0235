/*
 * Sends a clan id and a target gid, then passes the single boolean from the reply to COMPLETE.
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
	///  Выгнать игрока из клана
	/// </summary>
	public class SR_3255_ClansKickPlayer : global::Glib.socket.SocketRequest_Adv {
		public SR_3255_ClansKickPlayer(int clanId, int targetGid) : base(3255) {
			_sendBuffer.WriteInt(clanId);
			// The target gid is written second. Its position, not a tag, is what distinguishes it
			// from the clan id.
			_sendBuffer.WriteInt(targetGid);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This stays false unless a reply was parsed first.
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
