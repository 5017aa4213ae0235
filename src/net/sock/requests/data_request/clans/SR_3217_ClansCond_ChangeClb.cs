/*
 * Parses an incoming code 3217 message into a new ClanData_Conditions and dispatches it with a
 * Signal. Nothing is written to a send buffer.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3217_ClansCond_ChangeClb : SocketRequest_Callback
	{
		private ClanData_Conditions _info;
		public Signal<ClanData_Conditions> COMPLETE = new Signal<ClanData_Conditions>();

		public SR_3217_ClansCond_ChangeClb() : base(3217)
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
			_info = new ClanData_Conditions();
			// fromBuffer alone decides how much of the buffer is read.
			_info.fromBuffer(receiveBuffer);
		}

	}
}
