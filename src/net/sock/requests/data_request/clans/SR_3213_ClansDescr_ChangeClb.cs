/*
 * Decodes an incoming code 3213 message into a new ClanData_Description and dispatches it on a
 * Signal. The constructor puts nothing in a send buffer.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3213_ClansDescr_ChangeClb : SocketRequest_Callback
	{
		private ClanData_Description _info;
		public Signal<ClanData_Description> COMPLETE = new Signal<ClanData_Description>();

		/// <summary>
		/// Takes no arguments because no payload is packed.
		/// </summary>
		public SR_3213_ClansDescr_ChangeClb() : base(3213)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = new ClanData_Description();
			_info.fromBuffer(receiveBuffer);
		}

	}
}
