/*
 * Opens a market slot by id; the reply's access flag, plus a market good when the reply carries
 * one, are passed to COMPLETE listeners.
 */
using Brirerix.modules.market.data;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_1806_MarketOpenSlot1 : SocketRequest_Adv
	{
		private bool _isAccess;
		private MarketGoodInfo _good;

		public org.osflash.signals.Promise<bool, MarketGoodInfo> COMPLETE = new org.osflash.signals.Promise<bool, MarketGoodInfo>();

		public SR_1806_MarketOpenSlot1(int slotId) : base(1806)
		{
			_sendBuffer.WriteShort(slotId);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _good);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			// Checking BytesAvailable lets a granted reply end right after the access flag; in
			// that case _good stays null.
			if (_isAccess && receiveBuffer.BytesAvailable > 0)
			{
				var flag = receiveBuffer.ReadBoolean();
				if (flag)
				{
					_good = new MarketGoodInfo();
					_good.fromBuffer(receiveBuffer);
				}
			}
		}
	}
}
