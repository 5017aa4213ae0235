/*
 * Sends an empty request and reads one boolean reply into _isAccess, which _handleComplete passes
 * to COMPLETE.
 */
using Glib.socket;
using Brirerix.model.box;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.box
{
	public class SR_2101_BoxActivate: SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();

		/// <summary>
		/// False until a reply has been read.
		/// </summary>
		private bool _isAccess;
		
		public SR_2101_BoxActivate() : base(2101) {}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
