/*
 * Asks the server for the den goods of one item point, sending the point's id as a short. _handle
 * reads a one-byte count followed by that many DenGoodInfo records into _goods, and
 * _handleComplete hands the list to COMPLETE listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Brirerix.modules.den.data;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.den
{
	public class SR_2203_DenGetGoods : SocketRequest_Adv
	{
		public Promise<List<DenGoodInfo>> COMPLETE = new Promise<List<DenGoodInfo>>();
        private List<DenGoodInfo> _goods = new List<DenGoodInfo>();

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_2203_DenGetGoods(ItemPoint element) : base(SocketRequestType.DEN_GET_GOODS)
        {
            // to buffer
            _sendBuffer.WriteShort(element.id);
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_goods);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    // The reply starts with a one-byte count. _goods starts empty, so a count of zero
		    // dispatches an empty list, not null.
		    var num = receiveBuffer.ReadByte();
		    for (; num > 0; --num)
		    {
		        var goodInfo = new DenGoodInfo();
                // Each fromBuffer call has to consume exactly one record, or every later record is
                // read from the wrong offset.
                goodInfo.fromBuffer(receiveBuffer);

		        _goods.Add(goodInfo);
		    }
		}
	}
}
