/*
 * Sends a boost crafter id as a short. Reads an int lifetime, then a short booster count, then a
 * short info id, and COMPLETE receives them in that same order.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2305_BoostCrafterActual: SocketRequest_Adv
	{
		public Promise<int, int, int> COMPLETE = new Promise<int, int, int>();

		private int _lifetime;
		private int _boosterCount;
		private int _infoId;

		public SR_2305_BoostCrafterActual(int boostCrafterId) : base(2305)
		{
			_sendBuffer.WriteShort(boostCrafterId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_lifetime, _boosterCount, _infoId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			// The order of these reads fixes the reply layout: int, short, short.
			_lifetime = receiveBuffer.ReadInt();
			_boosterCount = receiveBuffer.ReadShort();
			_infoId = receiveBuffer.ReadShort();
		}
	}
}
