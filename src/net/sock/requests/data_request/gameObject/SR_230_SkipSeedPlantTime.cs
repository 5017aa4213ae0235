/*
 * Skips a planted seed's wait by paying a cost, sending the int uid and then the cost's short
 * form. It dispatches the lifetime and cost item the reply returns.
 */
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_230_SkipSeedPlantTime : SocketRequest_Adv
	{
		public Promise<int, ItemPoint> COMPLETE = new Promise<int, ItemPoint>();
        private int _lifetime;
        private ItemPoint _cost;

        public SR_230_SkipSeedPlantTime(int uid, ItemPoint cost) : base(SocketRequestType.SKIP_SEED_PLANT)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
            cost.toShortBuffer(_sendBuffer);
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_lifetime, _cost);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _lifetime = receiveBuffer.ReadInt();
            // The read order is an int lifetime, then one cost item via
            // ItemUtils.fromBufferElement. _cost is unset until then, because the constructor does
            // not store its cost argument.
            _cost = ItemUtils.fromBufferElement(receiveBuffer);
		}
	}
}
