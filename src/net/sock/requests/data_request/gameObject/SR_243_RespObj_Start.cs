/*
 * Sends a start request for one object by its int uid and reports the int _timeUid the reply
 * returns. _handle reads that single int, and _handleComplete passes it to COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_243_RespObj_Start : SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();
        private int _timeUid;

        //============================================================
        // Constructor
        //------------------------------------------------------------
        public SR_243_RespObj_Start(int uid) : base(SocketRequestType.RESP_OBJ_START)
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

            COMPLETE.dispatch(_timeUid);
        }

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
        override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    // The dispatched value comes only from this read. It stays 0 until a reply is handled,
		    // and the reply carries nothing after it.
		    _timeUid = receiveBuffer.ReadInt();
		}
	}
}
