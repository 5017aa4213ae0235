/*
 * Reads a short count of message states and fills a new UMStateInfo from the buffer for each one.
 * It then dispatches the list through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.modules.userMessages.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2400_UserMessagesInit : SocketRequest_Adv
	{
		private List<UMStateInfo> _messages = new List<UMStateInfo>();

		public Promise<List<UMStateInfo>> COMPLETE = new Promise<List<UMStateInfo>>();

		public SR_2400_UserMessagesInit() : base(2400)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_messages);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			int num = receiveBuffer.ReadShort();
			while (num > 0)
			{
				// A new instance is needed for each entry because fromBuffer fills the instance it
				// is called on. Reusing one would make every element the same object.
				UMStateInfo uMStateInfo = new UMStateInfo();
				uMStateInfo.fromBuffer(receiveBuffer);
				_messages.Add(uMStateInfo);
				num--;
			}
		}
	}
}
