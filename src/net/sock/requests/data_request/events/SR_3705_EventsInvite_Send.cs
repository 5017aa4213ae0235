/*
 * Sends an event invite and reports whether it went through, along with an invite uid. The payload
 * is the event id as a short, the Pid's own serialization, then the invite id as a short. The
 * reply is a boolean followed, only on success, by an int uid, and _handleComplete dispatches
 * (flag, uid).
 */
using UnityEngine;
using Brirerix;
using Brirerix.model.account;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.events
{
	public class SR_3705_EventsInvite_Send : SocketRequest_Adv
	{
		public Promise<bool, int> COMPLETE = new Promise<bool, int>();
        private bool _isAccess;
        private int _inviteUid;
            
        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_3705_EventsInvite_Send(int eventId, Pid user, int inviteId) : base(SocketRequestType.EVENTS_INVITE_SEND)
        {
            // to buffer
			_sendBuffer.WriteShort(eventId);
            // The Pid writes itself between the two shorts, so the order of these three writes is
            // the wire layout.
            user.toBuffer(_sendBuffer);
            _sendBuffer.WriteShort(inviteId);
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_isAccess, _inviteUid);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

            _isAccess = receiveBuffer.ReadBoolean();
            // On a refusal no uid follows, so _inviteUid stays 0 and listeners get (false, 0).
            if (_isAccess)
            {
                _inviteUid = receiveBuffer.ReadInt();
            }
		}
	}
}
