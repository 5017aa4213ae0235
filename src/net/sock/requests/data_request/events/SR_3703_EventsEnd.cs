/*
 * Asks the server to end one event, sending its id as a short, and reports an int lifetime from
 * the reply. _handle reads that int into _lifetime, and _handleComplete passes it to COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3703_EventsEnd : SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();
        private int _lifetime;
            
        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3703_EventsEnd(int eventId) : base(SocketRequestType.EVENTS_END)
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

	        COMPLETE.dispatch(_lifetime);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

            // Unlike the start and remove requests, the reply here is a single int rather than a
            // boolean. It stays 0 until read.
            _lifetime = receiveBuffer.ReadInt();
		}
	}
}
