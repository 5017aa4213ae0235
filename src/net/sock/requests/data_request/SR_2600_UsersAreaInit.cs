/*
 * Creates a UsersArea_StateInfo, lets it fill itself from the reply through fromBuffer, and
 * dispatches it through COMPLETE. That fromBuffer alone defines how the reply is laid out.
 */
using Glib.socket;
using Brirerix.modules.users_area.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2600_UsersAreaInit : SocketRequest_Adv
	{
		private UsersArea_StateInfo _info;

		public Promise<UsersArea_StateInfo> COMPLETE = new Promise<UsersArea_StateInfo>();

		public SR_2600_UsersAreaInit() : base(2600)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = new UsersArea_StateInfo();
			_info.fromBuffer(receiveBuffer);
		}
	}
}
