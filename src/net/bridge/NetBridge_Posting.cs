/*
 * Wraps the posting server calls. Init and GetClb put a PostingStateFactory into their requests
 * along with their other arguments. Handle returns the untyped COMPLETE_BASE promise, so it
 * reports completion without a value.
 */
using Brirerix.modules.posting.data;
using Brirerix.net.sock.requests.data_request;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_Posting : NetBridge_Base, INetBridge_Posting
	{
		public Promise<PostingModuleStateInfo> Init(PostingStateFactory postingInfoFct)
		{
			return _request(new SR_3000_PostingInit(postingInfoFct)).COMPLETE;
		}

		public Promise<bool> Activate()
		{
			return _request(new SR_3001_PostingActivate()).COMPLETE;
		}

		public Promise<PostingStateInfo> GetClb(string postingUid, PostingStateFactory postingInfoFct)
		{
			return _request(new SR_3002_PostingGetClb(postingUid, postingInfoFct)).COMPLETE;
		}

		public Promise Handle(PostingHistoryModel postingModel)
		{
			return _request(new SR_3003_PostingHandle(postingModel)).COMPLETE_BASE;
		}
	}
}
