/*
 * Asks for an animal's current time, sending its uid as an int. _handle reads the single int the
 * reply holds, and _handleComplete passes it through COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_221_ActualAnimalTime : SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();
		private int _time;

        public SR_221_ActualAnimalTime(int uid) : base(SocketRequestType.ACTUAL_ANIMAL_TIME)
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

		    // This int is the entire reply. _time is 0 until it has been read.
		    _time = receiveBuffer.ReadInt();
		}
	}
}
