/*
 * Sends an empty request and reads one boolean reply, which _handleComplete passes to COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3201_ClansActivate: SocketRequest_Adv
	{

		public Promise<bool> COMPLETE = new Promise<bool>();
		
		/// <summary>
		/// False until a reply has been read.
		/// </summary>
		private bool _isAccess;
		
		public SR_3201_ClansActivate() : base(3201) {}
		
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
