/*
 * Collects the awards of a finished craft. The request carries the object uid and the recipe uid,
 * both as ints, and the reply is a short count followed by that many items. _handle decodes them
 * one by one with ItemUtils.fromBuffer, and _handleComplete dispatches the list on COMPLETE.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_206_GetCraftAward : SocketRequest_Adv
	{
		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();
        private List<ItemPoint> _awards;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_206_GetCraftAward(int uid, int recipeUid) : base(SocketRequestType.GET_CRAFT_AWARD)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
            _sendBuffer.WriteInt(recipeUid);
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

            // The list is created after the count is read. A count of zero or less therefore
            // yields an empty list, while a request whose reply is never parsed leaves it null.
            _awards = new List<ItemPoint>();
            for (; num > 0; --num)
		    {
		        _awards.Add(ItemUtils.fromBuffer(receiveBuffer));
		    }
		}
	}
}
