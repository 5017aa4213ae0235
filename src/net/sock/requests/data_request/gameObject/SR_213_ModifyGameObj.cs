/*
 * Asks the server to modify one game object and reports whether it agreed, plus a uid and an id
 * from the reply. _handle reads the accept flag and, only when it is true, an int uid and a short
 * id. _handleComplete dispatches all three on COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_213_ModifyGameObj : SocketRequest_Adv
	{
		public Promise<bool, int, int> COMPLETE = new Promise<bool, int, int>();
        private bool _isAccept;
        private int _uid;
        private int _id;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_213_ModifyGameObj(int uid) : base(SocketRequestType.MODIFY_GAME_OBJ)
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

	        COMPLETE.dispatch(_isAccept, _uid, _id);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _isAccept = receiveBuffer.ReadBoolean();

            // A refusal ends the reply after the flag, so _uid and _id keep 0 and listeners
            // receive (false, 0, 0).
            if (!_isAccept) return;

            _uid = receiveBuffer.ReadInt();
            _id = receiveBuffer.ReadShort();
		}
	}
}
