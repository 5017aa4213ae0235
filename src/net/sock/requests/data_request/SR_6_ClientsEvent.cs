/*
 * Request 6 sends a single event key string and parses no reply here.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_6_ClientsEvent : SocketRequest_Message
	{
		public SR_6_ClientsEvent (string eventKey) : base (6)
		{
			this._sendBuffer.WriteString (eventKey, true);
		}
	}
}
