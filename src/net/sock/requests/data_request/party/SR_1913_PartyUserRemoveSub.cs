using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1913 ---- 2016.07.04 14:56 ----
	 * class   : SR_1913_PartyUserRemoveSub
	 *
	 * 通知其他玩家撤销了订阅
	 *
	 * （from client）
	 *
	 * Int gid
	 *
	 *
	 * （to client）
	 *
	 */
	public class SR_1913_PartyUserRemoveSub : SocketRequest_Adv
	{
		public SR_1913_PartyUserRemoveSub(int gid) : base(1913) { _sendBuffer.WriteInt(gid); }
	}
}
