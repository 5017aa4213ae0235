/*
 * Service request 28 (ServiceType.DROP_STORAGE_GET_STEPS) sends the service and storage keys and
 * passes the reply buffer unparsed to COMPLETE subscribers, who decode it themselves; its body
 * matches that of request 29.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S28_DropStorage_GetSteps : SocketRequest_Adv
	{
		private ByteArray _buffer;
		
		public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();

		public SR_S28_DropStorage_GetSteps (string serviceKey, string storageKey) : base (28)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteString (storageKey, true);
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch(this._buffer);
		}
		
		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._buffer = receiveBuffer;
		}
	}
}
