/*
 * Sends a request with an empty payload and reads one boolean reply, which _handleComplete passes
 * to COMPLETE.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2301_BoostActivate: SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();

		/// <summary>
		/// False until a reply has been read.
		/// </summary>
		private bool _isActive;

		public SR_2301_BoostActivate(): base(2301) {}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isActive);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isActive = receiveBuffer.ReadBoolean();
		}
	}
}
