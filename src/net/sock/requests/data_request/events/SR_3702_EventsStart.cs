/*
 * Asks the server to start one event, sending its id as a short, and reports whether it was
 * allowed. _handle reads one boolean, and _handleComplete dispatches it through COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3702_EventsStart : SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();
        private bool _isAccess;
            
        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3702_EventsStart(int eventId) : base(SocketRequestType.EVENTS_START)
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

	        COMPLETE.dispatch(_isAccess);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

            // The reply is a lone boolean. If no reply is parsed, listeners receive the default
            // false, the same as a refusal.
            _isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
