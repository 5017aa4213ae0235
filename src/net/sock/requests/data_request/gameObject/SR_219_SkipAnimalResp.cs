/*
 * Skips an animal's wait by paying a cost. The uid goes out as an int followed by the cost in
 * short form, and the reply's int lifetime and single cost item are dispatched together on
 * COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_219_SkipAnimalResp : SocketRequest_Adv
	{
		public Promise<int, ItemPoint> COMPLETE = new Promise<int, ItemPoint>();
        private int _lifetime;
        private ItemPoint _cost;

        public SR_219_SkipAnimalResp(int uid, ItemPoint cost) : base(SocketRequestType.SKIP_ANIMAL)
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
            // ItemUtils.fromBufferElement reads the charged cost after the lifetime. The request's
            // cost argument is not kept, so this is the only cost listeners see.
            _cost = ItemUtils.fromBufferElement(receiveBuffer);
		}
	}
}
