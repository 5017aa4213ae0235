/*
 * Decodes a single UMStateInfo from the reply by calling fromBuffer on a new instance. That state
 * is dispatched through the COMPLETE signal once handling completes.
 */
using Glib.socket;
using Brirerix.modules.userMessages.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2401_UserMessageGet : SocketRequest_Callback
	{
		private UMStateInfo _message;

		public Signal<UMStateInfo> COMPLETE = new Signal<UMStateInfo>();

		public SR_2401_UserMessageGet() : base(2401)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_message);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			_message = new UMStateInfo();
			_message.fromBuffer(receiveBuffer);
		}
	}
}
