/*
 * Asks the server to convert an event's invite awards, sending the event id as a short, and
 * returns the resulting items on success. The reply is a boolean, then, only when it is true, a
 * short item count and the items, which ItemUtils.fromBufferToList parses. _handleComplete passes
 * (flag, awards) to COMPLETE.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3707_EventsInvite_ConvertAwards : SocketRequest_Adv
	{
		public Promise<bool, List<ItemPoint>> COMPLETE = new Promise<bool, List<ItemPoint>>();
        private bool _isAccess;
        /// <summary>
        /// Remains null after a refusal, because only the success branch assigns it.
        /// </summary>
        private List<ItemPoint> _awards;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3707_EventsInvite_ConvertAwards(int eventId) : base(SocketRequestType.EVENTS_INVITE_CONVERT_AWARDS)
        {
            // to buffer
			_sendBuffer.WriteShort(eventId);
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_isAccess, _awards);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

            _isAccess = receiveBuffer.ReadBoolean();
            if (_isAccess)
            {
                // The count argument is read before fromBufferToList runs, matching the
                // count-then-items order on the wire.
                _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
            }
		}
	}
}
