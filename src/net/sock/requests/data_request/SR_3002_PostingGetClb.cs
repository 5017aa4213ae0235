/*
 * Sends a posting uid string and reads back a presence flag. Only when that flag is true is a
 * posting decoded, using the factory passed to the constructor.
 */
using Glib.socket;
using Brirerix.modules.posting.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_3002_PostingGetClb : SocketRequest_Adv
	{
		private PostingStateInfo _posting;

		private PostingStateFactory _postingInfoFct;

		public Promise<PostingStateInfo> COMPLETE = new Promise<PostingStateInfo>();

		public SR_3002_PostingGetClb(string postingUid, PostingStateFactory postingInfoFct) : base(3002)
		{
			_sendBuffer.WriteString(postingUid, true);
			_postingInfoFct = postingInfoFct;
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_posting);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			bool flag = receiveBuffer.ReadBoolean();
			// When the flag is false nothing more is read and _posting stays null, so COMPLETE
			// dispatches null.
			if (flag)
			{
				_posting = _postingInfoFct.fromBuffer(receiveBuffer);
			}
		}
	}
}
