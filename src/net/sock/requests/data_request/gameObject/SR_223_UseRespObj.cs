/*
 * Uses an object given by its int uid and returns the items the reply lists. They are parsed in
 * _handle and dispatched from _handleComplete.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_223_UseRespObj : SocketRequest_Adv
	{
		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();
		private List<ItemPoint> _awards;

        public SR_223_UseRespObj(int uid) : base(SocketRequestType.USE_RESP_OBJ)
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

		    // The reply is a short item count followed by the items. The count is read first, as
		    // an argument, and ItemUtils.fromBufferToList then reads that many items after it.
		    _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
