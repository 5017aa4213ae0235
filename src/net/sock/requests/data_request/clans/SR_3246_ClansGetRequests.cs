/*
 * Asks for the join requests of one clan. It writes only the clan id. On reply it builds a fresh
 * ClanData_Request, lets that object parse the rest of the buffer itself, and passes it to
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
	///  Получить список запросов на вступление в клан
	/// </summary>
	public class SR_3246_ClansGetRequests : global::Glib.socket.SocketRequest_Adv {
		public SR_3246_ClansGetRequests(int clanId) : base(3246) {
			_sendBuffer.WriteInt(clanId);
		}

		private ClanData_Request _info;
		public Promise<ClanData_Request> COMPLETE = new Promise<ClanData_Request>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This is null if _handle never ran.
			COMPLETE.dispatch(_info);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// A new object is made for each handled reply, so listeners never get data left over
			// from an earlier response.
			_info = new ClanData_Request();
			_info.fromBuffer(receiveBuffer);
			
		}

	}

}
