/*
 * Request 105 sends no payload of its own and hands the whole reply buffer to COMPLETE
 * subscribers, who must read it themselves because this class parses nothing.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_105_ProfileOptionsInit : SocketRequest_Adv
	{
		private ByteArray _buffer;

		public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();

		public SR_105_ProfileOptionsInit () : base (105)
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
