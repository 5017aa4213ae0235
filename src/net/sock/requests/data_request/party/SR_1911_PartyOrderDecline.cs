using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1911 ---- 2016.07.03 14:19 ----
	 * class   : SR_1911_PartyOrderDecline
	 *
     * 放弃订单的请求
	 *
	 * （from client）
	 *
	 * （to client）
	 *
	 */
	public class SR_1911_PartyOrderDecline : SocketRequest_Adv
	{
		public SR_1911_PartyOrderDecline() : base(1911)
		{
		}
	}
}
