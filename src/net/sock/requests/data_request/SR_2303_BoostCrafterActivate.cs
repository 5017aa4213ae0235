/*
 * Sends a boost crafter id as a short and reads back a boolean followed by a short info id. Both
 * values are always read, and COMPLETE receives them in that order.
 */
using org.osflash.signals;
using Glib.socket;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2303_BoostCrafterActivate : SocketRequest_Adv
	{
		public Promise<bool, int> COMPLETE = new Promise<bool, int>();
		
		private bool _isAccess;
		private int _infoId;
		
		public SR_2303_BoostCrafterActivate(int boostCrafterId) : base(2303)
		{
			_sendBuffer.WriteShort(boostCrafterId);
		}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _infoId);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isAccess = receiveBuffer.ReadBoolean();
			// Read whatever the flag is, unlike the lifetime in SR_2302_BoostUse.
			_infoId = receiveBuffer.ReadShort();
		}
	}
}
