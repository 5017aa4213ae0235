/*
 * Asks to skip the craft in one slot of a game object by paying a cost, and reports the remaining
 * lifetime and the charged cost. The payload is the uid as an int, the slot index as a byte and
 * the cost in short form. The reply is an int lifetime followed by one item from
 * ItemUtils.fromBufferElement, and both are dispatched on COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_209_SkipParalCraft : SocketRequest_Adv
	{
		public Promise<int, ItemPoint> COMPLETE = new Promise<int, ItemPoint>();
        private int _lifetime;
        private ItemPoint _cost;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_209_SkipParalCraft(int uid, int slotIndex, ItemPoint cost) : base(SocketRequestType.SKIP_PARAL_CRAFT)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
            _sendBuffer.WriteByte(slotIndex);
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
            // The cost sent in the request is not kept, so this parsed item is what listeners
            // receive.
            _cost = ItemUtils.fromBufferElement(receiveBuffer);
		}
	}
}
