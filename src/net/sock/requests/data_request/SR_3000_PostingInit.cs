/*
 * Parses the posting module state, starting with an access flag. Only when that flag is set does
 * the reply carry an activation timestamp and two short-counted lists. Postings are decoded by the
 * factory passed to the constructor, and history entries are filled by
 * PostingHistoryModel.fromBuffer. The factory must be non-null before _handle runs.
 */
using Glib.socket;
using Brirerix.modules.posting.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_3000_PostingInit : SocketRequest_Adv
	{
		private PostingModuleStateInfo _info;

		private PostingStateFactory _postingInfoFct;

		public Promise<PostingModuleStateInfo> COMPLETE = new Promise<PostingModuleStateInfo>();

		public SR_3000_PostingInit(PostingStateFactory postingInfoFct) : base(3000)
		{
			_postingInfoFct = postingInfoFct;
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = new PostingModuleStateInfo();
			_info.isAccess = receiveBuffer.ReadBoolean();
			if (_info.isAccess)
			{
				_info.timestampActivate = receiveBuffer.ReadInt();
				int num = receiveBuffer.ReadShort();
				while (num > 0)
				{
					PostingStateInfo item = _postingInfoFct.fromBuffer(receiveBuffer);
					_info.Postings.Add(item);
					num--;
				}
				// The history count is read only after every posting entry, because the second
				// list follows the first in the buffer. num can be reused because the first loop
				// has already counted it down.
				num = receiveBuffer.ReadShort();
				while (num > 0)
				{
					PostingHistoryModel postingHistoryModel = new PostingHistoryModel();
					postingHistoryModel.fromBuffer(receiveBuffer);
					_info.history.Add(postingHistoryModel);
					num--;
				}
			}
		}
	}
}
