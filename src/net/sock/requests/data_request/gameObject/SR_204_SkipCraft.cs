/*
 * Asks to skip a craft by paying a cost, and reports the remaining lifetime and the cost the
 * server charged. The payload is the object uid as an int, followed by the cost in its short form.
 * The reply is an int lifetime, then one item read by ItemUtils.fromBufferElement, and
 * _handleComplete dispatches both.
 */
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_204_SkipCraft : SocketRequest_Adv
	{
		public Promise<int, ItemPoint> COMPLETE = new Promise<int, ItemPoint>();
        private int _lifetime;
        private ItemPoint _cost;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_204_SkipCraft(int uid, ItemPoint cost) : base(SocketRequestType.SKIP_CRAFT)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
            // The cost argument is written here but not stored, so the ItemPoint listeners get is
            // the one parsed from the reply.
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
            _cost = ItemUtils.fromBufferElement(receiveBuffer);
		}
	}
}
