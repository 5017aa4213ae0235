/*
 * Reads one boolean from the reply to the activation request into _isAccess and dispatches it
 * through COMPLETE. The flag is false until _handle has run.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2901_RepActivate : SocketRequest_Adv
	{
		private bool _isAccess;

		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_2901_RepActivate() : base(2901)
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
