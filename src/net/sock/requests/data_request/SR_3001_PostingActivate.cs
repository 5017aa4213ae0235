/*
 * Reads one boolean from the activation reply into _isAccess and dispatches it through COMPLETE.
 * It stays false until _handle has run.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_3001_PostingActivate : SocketRequest_Adv
	{
		private bool _isAccess;

		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3001_PostingActivate() : base(3001)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
