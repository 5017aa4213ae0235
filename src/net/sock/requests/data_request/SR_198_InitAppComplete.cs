/*
 * Request 198 is a message with an empty body and no reply parsing of its own.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_198_InitAppComplete : SocketRequest_Message
	{
		public SR_198_InitAppComplete () : base (198)
		{
		}
	}
}
