/*
 * Sends a clan id and lets a new ClanData_News parse the reply, then sends that object to
 * COMPLETE.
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
	///  Получить список клановых сообщений
	/// </summary>
	public class SR_3284_ClansNews_Get : global::Glib.socket.SocketRequest_Adv {
		public SR_3284_ClansNews_Get(int clanId) : base(3284) {
			_sendBuffer.WriteInt(clanId);
		}

		private ClanData_News _info;
		public Promise<ClanData_News> COMPLETE = new Promise<ClanData_News>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This is null if completion happens without a parsed reply.
			COMPLETE.dispatch(_info);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_info = new ClanData_News();
			// The data object reads as much of the buffer as it needs; nothing else is read here.
			_info.fromBuffer(receiveBuffer);
			
		}

	}

}
