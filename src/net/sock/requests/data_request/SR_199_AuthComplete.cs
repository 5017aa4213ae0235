/*
 * Request 199 sends the session key and then the session date as two ints, with no reply parsing
 * here.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_199_AuthComplete : SocketRequest_Message
	{
		public SR_199_AuthComplete (int api_session_key, int api_session_date) : base (199)
		{
			this._sendBuffer.WriteInt (api_session_key);
			this._sendBuffer.WriteInt (api_session_date);
		}
	}
}
