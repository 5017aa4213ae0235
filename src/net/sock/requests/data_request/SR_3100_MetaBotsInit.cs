/*
 * Requests the bot state with no payload and builds a MetaBotStateInfo from the reply, which
 * COMPLETE listeners receive on completion.
 */
using Brirerix.modules.metaBots.data;
using Brirerix.model.orders;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 3100 ---- 2016.11.15 17:43 ----
	 * class   : SR_3100_MetaBotsInit
	 *
	 * 机器人，初始化
	 *
	 * （to client）
	 * Bool Is_Access //能否开启
	 * 如果否，结束
	 * Int timestampActivate
	 * Int timestampHandle
	 * Int dailyCount
	 *
	 */
	public class SR_3100_MetaBotsInit : SocketRequest_Adv
	{
		private MetaBotStateInfo _info;

		public org.osflash.signals.Promise<MetaBotStateInfo> COMPLETE = new org.osflash.signals.Promise<MetaBotStateInfo>();

		public SR_3100_MetaBotsInit() : base(3100)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = new MetaBotStateInfo();
			_info.isAccess = receiveBuffer.ReadBoolean();
			// When access is false the reply ends here, so the two timestamps and the daily count
			// keep whatever a new MetaBotStateInfo holds.
			if (_info.isAccess)
			{
				_info.timestampActivate = receiveBuffer.ReadInt();
				_info.timestampHandle = receiveBuffer.ReadInt();
				_info.dailyCount = receiveBuffer.ReadInt();
			}
		}
	}
}
