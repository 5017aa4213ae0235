/*
 * Handles a pushed message made of a clan id and a help request. The request is built by
 * ClanHelpsUtils from the remaining bytes, and both go to COMPLETE.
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
	///  Добавлен новый запрос для помощи
	/// </summary>
	public class SR_3272_ClansHelpRequests_AddedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private Brirerix.modules.clan.data.helpRequest.ClanHelpRequest_Base _request;

		public Signal<int, Brirerix.modules.clan.data.helpRequest.ClanHelpRequest_Base> COMPLETE = new Signal<int, Brirerix.modules.clan.data.helpRequest.ClanHelpRequest_Base>();
		
		public SR_3272_ClansHelpRequests_AddedClb() : base(3272) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// _request is null if no message was handled.
			COMPLETE.dispatch(_clanId, _request);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			// The helper decides how the request is read and which object it returns. This class
			// keeps it only as ClanHelpRequest_Base, and listeners get that declared type.
			_request = Brirerix.modules.clan.utils.ClanHelpsUtils.fromBuffer(receiveBuffer);
			
		}

	}

}
