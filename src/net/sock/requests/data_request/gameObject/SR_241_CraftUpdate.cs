/*
 * Sends a craft update for the object with the given int uid and reports whether the server
 * accepted it. _handle reads a single boolean into _isAccept, and _handleComplete dispatches it on
 * COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_241_CraftUpdate : SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();
        private bool _isAccept;
            
        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_241_CraftUpdate(int uid) : base(SocketRequestType.CRAFT_UPDATE)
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

	        COMPLETE.dispatch(_isAccept);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

            // This boolean is the whole reply. _isAccept is false both on a refusal and when
            // nothing has been read.
            _isAccept = receiveBuffer.ReadBoolean();
		}
	}
}
