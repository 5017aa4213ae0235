/*
 * Requests a level-up of an event's invite, sending the event id as a short, and returns whether
 * it succeeded together with any awards. On success _handle reads a short count and that many
 * items through ItemUtils.fromBufferToList. _handleComplete dispatches (flag, awards).
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3706_EventsInvite_LevelUp : SocketRequest_Adv
	{
		public Promise<bool, List<ItemPoint>> COMPLETE = new Promise<bool, List<ItemPoint>>();
        private bool _isAccess;
        /// <summary>
        /// Nothing assigns this when the server refuses, so listeners receive (false, null) and
        /// must check the flag before using the list.
        /// </summary>
        private List<ItemPoint> _awards;
            
        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3706_EventsInvite_LevelUp(int eventId) : base(SocketRequestType.EVENTS_INVITE_LEVEL_UP)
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
                // ReadShort runs while the arguments are evaluated, so the count is consumed
                // before the list reader starts on the items.
                _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
            }
		}
	}
}
