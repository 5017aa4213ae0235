/*
 * Answers a received event invite by sending the event id as a short and the invite uid as an int,
 * and reports whether the server accepted. _handle reads one boolean, and _handleComplete
 * dispatches it on COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3708_EventsInvite_ReceiveInvite : SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();
        private bool _isAccess;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3708_EventsInvite_ReceiveInvite(int eventId, int inviteUid) : base(SocketRequestType.EVENTS_INVITE_RECEIVE_INVITE)
        {
            // to buffer
			_sendBuffer.WriteShort(eventId);
            // The invite uid goes out as a full int, the same width SR_3705_EventsInvite_Send
            // reads it with, while the event id stays a short.
            _sendBuffer.WriteInt(inviteUid);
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

            // The reply is only this flag, and it is false until read.
            _isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
