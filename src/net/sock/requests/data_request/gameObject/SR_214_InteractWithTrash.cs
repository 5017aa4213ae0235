/*
 * Interacts with a trash object identified by its int uid and returns the items the reply lists.
 * _handle reads a short count, creates a new list and fills it with that many ItemUtils.fromBuffer
 * reads. _handleComplete passes the list to COMPLETE.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_214_InteractWithTrash : SocketRequest_Adv
	{
		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();
        private List<ItemPoint> _awards;
            
        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_214_InteractWithTrash(int uid) : base(SocketRequestType.INTERACT_WITH_TRASH)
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

		    var num = receiveBuffer.ReadShort();

            _awards = new List<ItemPoint>();
            // The loop counts down from the received count, so zero or a negative short adds
            // nothing and the dispatched list is empty rather than null.
            for (; num > 0; --num)
		    {
		        _awards.Add(ItemUtils.fromBuffer(receiveBuffer));
		    }
		}
	}
}
