/*
 * Writes the item id as a short and defines no reply parsing.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2904_RepGetDecor : SocketRequest_Adv
	{
		public SR_2904_RepGetDecor(int itemId) : base(2904)
		{
			_sendBuffer.WriteShort(itemId);
		}
	}
}
