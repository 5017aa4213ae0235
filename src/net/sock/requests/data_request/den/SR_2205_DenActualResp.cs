/*
 * Queries the den state with an empty request and reports a flag plus a time. _handle reads the
 * flag and, when present, a trailing int. _handleComplete passes both to COMPLETE in that order.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.den
{
	public class SR_2205_DenActualResp : SocketRequest_Adv
	{
        public Promise<bool, int> COMPLETE = new Promise<bool, int>();
        private bool _isActualState;
        private int _time;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_2205_DenActualResp() : base(SocketRequestType.DEN_ACTUAL_RESP)
        {
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_isActualState, _time);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _isActualState = receiveBuffer.ReadBoolean();
            // The time is optional on the wire and is read only when at least four bytes remain.
            // Otherwise _time keeps its default 0, so a flag-only reply dispatches (flag, 0).
            if (receiveBuffer.BytesAvailable >= 4) {
                _time = receiveBuffer.ReadInt();
            }
		}
	}
}
