/*
 * The history model serializes itself into the send buffer, so its toBuffer defines the message.
 */
using Glib.socket;
using Brirerix.modules.posting.data;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_3003_PostingHandle : SocketRequest_Adv
	{
		public SR_3003_PostingHandle(PostingHistoryModel postingModel) : base(3003)
		{
			postingModel.toBuffer(_sendBuffer);
		}
	}
}
