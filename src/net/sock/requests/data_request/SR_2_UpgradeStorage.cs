/*
 * Request 2 sends one storage id as a short and parses no reply.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2_UpgradeStorage : SocketRequest_Message
	{
		public SR_2_UpgradeStorage (int storageId) : base (2)
		{
			this._sendBuffer.WriteShort (storageId);
		}
	}
}
