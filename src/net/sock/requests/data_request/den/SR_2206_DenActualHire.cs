/*
 * Sends an empty hire query and reports a time and a hire id from the reply. _handle reads a
 * mandatory int time followed by an optional short id, and _handleComplete dispatches (time, id)
 * to COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.den
{
	public class SR_2206_DenActualHire : SocketRequest_Adv
	{
        public Promise<int, int> COMPLETE = new Promise<int, int>();
        private int _time;
        /// <summary>
        /// Starts at -1 and keeps that value whenever the reply carries only the time, so listeners
        /// can tell the id was absent.
        /// </summary>
        private int _hireId = -1;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_2206_DenActualHire() : base(SocketRequestType.DEN_ACTUAL_HIRE)
        {
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_time, _hireId);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _time = receiveBuffer.ReadInt();
            // The id is read only when at least two bytes are left after the time, enough for the
            // short.
            if (receiveBuffer.BytesAvailable >= 2)
            {
                _hireId = receiveBuffer.ReadShort();
            }
		}
	}
}
