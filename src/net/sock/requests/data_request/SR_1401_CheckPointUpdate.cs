/*
 * Sends the checkpoint's key as a string, followed by its value as an int, in that order.
 */
using Glib.socket;
using Brirerix.confs;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_1401_CheckPointUpdate : SocketRequest_Message
	{
		public SR_1401_CheckPointUpdate(CheckPoint checkPoint) : base(1401)
		{
			_sendBuffer.WriteString(checkPoint.key, true);
			_sendBuffer.WriteInt(checkPoint.value);
		}
	}
}
