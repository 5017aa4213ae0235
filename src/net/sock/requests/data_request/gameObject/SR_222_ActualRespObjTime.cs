/*
 * Asks for the current time of an object by its int uid. _handle reads one int from the reply, and
 * _handleComplete dispatches it on COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_222_ActualRespObjTime : SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();
		private int _time;

        public SR_222_ActualRespObjTime(int uid) : base(SocketRequestType.ACTUAL_RESP_OBJ_TIME)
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

	        COMPLETE.dispatch(_time);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    // Nothing else follows this int in the reply, and the field keeps its default 0 if no
		    // reply is handled.
		    _time = receiveBuffer.ReadInt();
		}
	}
}
