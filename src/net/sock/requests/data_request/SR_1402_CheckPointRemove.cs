/*
 * Sends only the checkpoint's key string, which is all this removal message carries.
 */
using Glib.socket;
using Brirerix.confs;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_1402_CheckPointRemove : SocketRequest_Message
	{
		public SR_1402_CheckPointRemove(CheckPoint checkPoint) : base(1402)
		{
			_sendBuffer.WriteString(checkPoint.key, true);
		}
	}
}
