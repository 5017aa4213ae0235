/*
 * Sends a clan id, a gid and a rank, then passes the single boolean from the reply to COMPLETE.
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
	///  Установить ранг игроку
	/// </summary>
	public class SR_3282_ClansUsers_SetRank : global::Glib.socket.SocketRequest_Adv {
		public SR_3282_ClansUsers_SetRank(int clanId, int gid, int rank) : base(3282) {
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(gid);
			// The rank goes out as one byte after two ints.
			_sendBuffer.WriteByte(rank);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// Only the flag is returned; the reply does not confirm the new rank.
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
