/*
 * Handles a pushed message with a clan id, a gid and a rank, and sends all three to COMPLETE.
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
	///  Изменен ранг игрока
	/// </summary>
	public class SR_3283_ClansUsers_RankChangedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _gid;
		private int _rank;

		public Signal<int, int, int> COMPLETE = new Signal<int, int, int>();
		
		public SR_3283_ClansUsers_RankChangedClb() : base(3283) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// All three are zero if no message was handled before completion.
			COMPLETE.dispatch(_clanId, _gid, _rank);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			_gid = receiveBuffer.ReadInt();
			// The rank is read as a single byte, matching how the set-rank message writes it,
			// after two full ints.
			_rank = receiveBuffer.ReadByte();
			
		}

	}

}
