/*
 * Sends a clan id and hands the reply to a new ClanData_Hearts, which parses the rest of the
 * buffer itself. The object is then sent to COMPLETE.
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
	///  Получить информацию о сборе сердец
	/// </summary>
	public class SR_3266_ClansGetHearts : global::Glib.socket.SocketRequest_Adv {
		public SR_3266_ClansGetHearts(int clanId) : base(3266) {
			_sendBuffer.WriteInt(clanId);
		}

		private ClanData_Hearts _info;
		public Promise<ClanData_Hearts> COMPLETE = new Promise<ClanData_Hearts>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This is null if no reply was parsed.
			COMPLETE.dispatch(_info);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_info = new ClanData_Hearts();
			// This object decides how many bytes it consumes; this class reads nothing directly.
			_info.fromBuffer(receiveBuffer);
			
		}

	}

}
