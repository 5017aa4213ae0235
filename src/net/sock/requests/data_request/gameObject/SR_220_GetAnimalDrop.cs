/*
 * Collects an animal's drop for the object with the given int uid and dispatches the item list the
 * reply carries.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_220_GetAnimalDrop : SocketRequest_Adv
	{
		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();
        private List<ItemPoint> _awards;

        public SR_220_GetAnimalDrop(int uid) : base(SocketRequestType.GET_ANIMAL_DROP)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_awards);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    // The reply is a short count and then the items. The count is read as the first
		    // argument, before ItemUtils.fromBufferToList consumes the items, and _awards stays
		    // null until this line runs.
		    _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
