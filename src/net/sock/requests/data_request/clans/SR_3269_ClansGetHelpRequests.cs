/*
 * Sends a clan id and lets a new ClanData_HelpRequests parse the reply. The object is then sent to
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
	///  Получить список запросов на помощь
	/// </summary>
	public class SR_3269_ClansGetHelpRequests : global::Glib.socket.SocketRequest_Adv {
		public SR_3269_ClansGetHelpRequests(int clanId) : base(3269) {
			_sendBuffer.WriteInt(clanId);
		}

		private ClanData_HelpRequests _info;
		public Promise<ClanData_HelpRequests> COMPLETE = new Promise<ClanData_HelpRequests>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This is null when completion happens without a parsed reply.
			COMPLETE.dispatch(_info);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_info = new ClanData_HelpRequests();
			// The parsing and the amount of buffer consumed are left entirely to the data object.
			_info.fromBuffer(receiveBuffer);
			
		}

	}

}
