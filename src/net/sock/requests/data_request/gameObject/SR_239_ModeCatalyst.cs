/*
 * Sends a catalyst mode request for one object, written as its int uid, and reports a uid and
 * _strId from the reply. _handle reads an int and then a short, and _handleComplete dispatches
 * them as (uid, strId).
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_239_ModeCatalyst : SocketRequest_Adv
	{
		public Promise<int, int> COMPLETE = new Promise<int, int>();
        private int _uid;
        private int _strId;

        public SR_239_ModeCatalyst(int uid)
            : base(SocketRequestType.MODE_CATALYST)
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
		    
	        COMPLETE.dispatch(_uid, _strId);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _uid = receiveBuffer.ReadInt();
		    // _strId is a short on the wire although it is held in an int. The uid listeners get
		    // is the one read here, not the one sent.
		    _strId = receiveBuffer.ReadShort();
		}
	}
}
