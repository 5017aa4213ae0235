/*
 * Starts a party and reads back a refresh time as an int, a skip id as a short and a preview of
 * the party order, and passes all three to COMPLETE listeners.
 */
using Glib.socket;
using Brirerix.modules.party.data;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1902 ---- 2016.07.02 17:40 ----
	 * class   : SR_1902_PartyGetOrders
	 *
	 * 派对，启动请求
	 *
	 * （to client）
	 * Int time
	 * Short skipId
	 * 派对订单预览
	 *
	 */
	public class SR_1902_PartyGetOrders : SocketRequest_Adv
	{
		private int _time;
		private int _skip_id;
		private PartyOrderInfo _order;

		public org.osflash.signals.Promise<int, int, PartyOrderInfo> COMPLETE = new org.osflash.signals.Promise<int, int, PartyOrderInfo>();

		public SR_1902_PartyGetOrders()
			: base(1902)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_time, _skip_id, _order);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_time = receiveBuffer.ReadInt();// 刷新时间
			_skip_id = receiveBuffer.ReadShort();
			// The preview parser starts where the short left off, so the two fields above must be
			// read first.
			_order = PartyOrderInfo.fromBuffer_preview(receiveBuffer);
		}
	}
}
