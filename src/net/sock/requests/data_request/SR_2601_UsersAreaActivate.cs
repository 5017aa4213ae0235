/*
 * Reads one boolean from the activation reply into _isActive and dispatches it through COMPLETE.
 * The value is false until _handle has run.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2601_UsersAreaActivate : SocketRequest_Adv
	{
		private bool _isActive;

		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_2601_UsersAreaActivate() : base(2601)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isActive);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isActive = receiveBuffer.ReadBoolean();
		}
	}
}
