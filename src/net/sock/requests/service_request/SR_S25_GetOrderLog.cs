/*
 * Service request 25 (ServiceType.GET_ORDER_LOG) sends the service key and dispatches the log text
 * from the reply through COMPLETE. The text is read as an int length, which is then passed to
 * ReadUTF.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S25_GetOrderLog : SocketRequest_Adv
	{
		private string _logs;
		
		public Promise<string> COMPLETE = new Promise<string>();

		public SR_S25_GetOrderLog (string serviceKey) : base (25)
		{
			this._sendBuffer.WriteString (serviceKey, true);
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch (this._logs);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			int _length = receiveBuffer.ReadInt ();
			this._logs = receiveBuffer.ReadUTF (_length);
		}
	}
}
