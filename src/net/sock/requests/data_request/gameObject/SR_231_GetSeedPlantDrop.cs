/*
 * Collects a planted seed's drop for the object with the given int uid and hands the decoded item
 * list to COMPLETE.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_231_GetSeedPlantDrop : SocketRequest_Adv
	{
		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();
        private List<ItemPoint> _awards;

        public SR_231_GetSeedPlantDrop(int uid) : base(SocketRequestType.GET_SEED_PLANT_DROP)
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

		    // A short count precedes the items. As the first argument, ReadShort runs before
		    // ItemUtils.fromBufferToList, so the items are read right after their count. _awards
		    // is null before this runs.
		    _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
