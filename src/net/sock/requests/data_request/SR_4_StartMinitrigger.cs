/*
 * Request 4 sends no payload and passes the raw reply buffer to COMPLETE, which here is a Signal
 * rather than the Promise its sibling requests use.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_4_StartMinitrigger : SocketRequest_Callback
	{
		private ByteArray _buffer;
		
		public Signal<ByteArray> COMPLETE = new Signal<ByteArray>();

		public SR_4_StartMinitrigger () : base (4)
		{
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch (this._buffer);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._buffer = receiveBuffer;
		}
	}
}
