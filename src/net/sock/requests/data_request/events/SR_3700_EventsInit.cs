/*
 * Requests the initial events state and builds an EventsMngStateInfo from the reply. _handle
 * creates the info, then reads the access flag. Only when access is granted does it read a
 * timestamp and a short-counted list of events, which the factory given to the constructor
 * decodes. _handleComplete then dispatches the info through COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Brirerix.modules.events.data;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3700_EventsInit : SocketRequest_Adv
	{
		public Promise<EventsMngStateInfo> COMPLETE = new Promise<EventsMngStateInfo>();
        private EventStateInfo_Fct _fct;
        private EventsMngStateInfo _info;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3700_EventsInit(EventStateInfo_Fct fct) : base(SocketRequestType.EVENTS_INIT)
        {
            // The factory is kept for _handle, which uses it only when the reply grants access.
            _fct = fct;
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_info);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _info = new EventsMngStateInfo();
		    _info.isAccess = receiveBuffer.ReadBoolean();
		    // When access is false the reply ends after the flag, so the timestamp is left unset
		    // and no events are added.
		    if (_info.isAccess)
		    {
                _info.timestampAccessed = receiveBuffer.ReadInt();
                
                var num = receiveBuffer.ReadShort();
                for (; num > 0; --num)
                {
                    // modelFromBuffer has to consume exactly one event, so that the next iteration
                    // starts on the next record.
                    var info = _fct.modelFromBuffer(receiveBuffer);
                    _info.addEvent(info);
                }
		    }
		}
	}
}
