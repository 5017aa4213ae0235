/*
 * Sends a bot id as a short and passes the two reward lists from the reply, bundled in a
 * MetaBotHandlerStateInfo, to COMPLETE listeners.
 */
using System;
using Glib.socket;
using Brirerix.items;
using Brirerix.modules.metaBots.data;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 3102 ---- 2016.11.15 17:45 ----
	 * class   : SR_3102_MetaBotsGet
	 *
	 * 机器人，获取CD结束的信息
	 *
	 * （from client）
	 * Short botId
	 *
	 * （to client）
	 * Byte[] awards
	 * Byte[] final_awards
	 *
	 */
	public class SR_3102_MetaBotsGet : SocketRequest_Adv
	{
		private MetaBotHandlerStateInfo _info;

		public org.osflash.signals.Promise<MetaBotHandlerStateInfo> COMPLETE = new org.osflash.signals.Promise<MetaBotHandlerStateInfo>();

		public SR_3102_MetaBotsGet(int botId) : base(3102)
		{
			_sendBuffer.WriteShort(botId);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = new MetaBotHandlerStateInfo();
			// Each list has its own byte count, read before its entries because arguments evaluate
			// left to right; awards must be read before final_awards, which follow them in the
			// buffer.
			_info.awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
			_info.final_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
		}
	}
}
