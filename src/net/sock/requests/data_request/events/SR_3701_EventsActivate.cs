/*
 * Sends an events activation request with no payload written by the constructor, and reports
 * whether access was granted. _handle reads one boolean into _isAccess, and _handleComplete passes
 * it to COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3701_EventsActivate : SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();
        private bool _isAccess;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3701_EventsActivate() : base(SocketRequestType.EVENTS_ACTIVATE)
        {
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_isAccess);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    // A single boolean is the whole reply. _isAccess stays false until it is read, which
		    // is also the value a refusal gives.
		    _isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
