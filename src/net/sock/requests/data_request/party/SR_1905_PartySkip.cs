/*
 * Adjusts the running party order by paying a cost item; the reply holds a cost item followed by
 * the executing order, and both are passed to COMPLETE listeners.
 */
using Brirerix.items;
using Glib.socket;
using Brirerix.modules.party.data;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1905 ---- 2016.07.04 15:10 ----
	 * class   : SR_1905_PartySkip
	 *
	 * 派对调整订单
	 *
	 * （from client）
	 * ItemPoint cost
	 *
	 * （to client）
	 * ItemPoint cost
	 * 执行中的派对
	 *
	 */
	public class SR_1905_PartySkip : SocketRequest_Adv
	{
		private ItemPoint _cost;
		private PartyOrderInfo _order;

		public org.osflash.signals.Promise<ItemPoint, PartyOrderInfo> COMPLETE = new org.osflash.signals.Promise<ItemPoint, PartyOrderInfo>();

		public SR_1905_PartySkip(ItemPoint cost) : base(1905)
		{
			cost.toShortBuffer(_sendBuffer);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_cost, _order);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_cost = ItemUtils.fromBufferElement(receiveBuffer);
			// fromBuffer_executed reads what follows the cost element, so the cost must be parsed
			// first; listeners get the server's cost, not the constructor's argument.
			_order = PartyOrderInfo.fromBuffer_executed(receiveBuffer);
		}
	}
}
