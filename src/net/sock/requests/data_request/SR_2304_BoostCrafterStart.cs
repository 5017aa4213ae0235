/*
 * Sends a boost crafter id as a short. The reply is one short info id, which _handle stores and
 * _handleComplete dispatches through COMPLETE.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2304_BoostCrafterStart: SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();

		private int _infoId;

		public SR_2304_BoostCrafterStart(int boostCrafterId) : base(2304)
		{
			_sendBuffer.WriteShort(boostCrafterId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_infoId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			// Stays 0 until a reply has been read.
			_infoId = receiveBuffer.ReadShort();
		}
	}
}
