/*
 * Sends a gid as an int and declares no reply fields or completion promise.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.balancer
{
	public class SR_1510_BalancerUser_RemoveSub: SocketRequest_Adv
	{

		public SR_1510_BalancerUser_RemoveSub(int gid) : base(1510) {
			_sendBuffer.WriteInt(gid);
		}
	}
}
