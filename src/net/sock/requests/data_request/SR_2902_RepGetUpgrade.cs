/*
 * Sends an item id as a short and dispatches the single boolean read from the reply through
 * COMPLETE. The flag is false until _handle has run.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2902_RepGetUpgrade : SocketRequest_Adv
	{
		private bool _isAccess;

		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_2902_RepGetUpgrade(int itemId) : base(2902)
		{
			_sendBuffer.WriteShort(itemId);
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
