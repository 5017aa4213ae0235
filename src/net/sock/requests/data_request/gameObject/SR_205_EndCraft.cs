/*
 * Ends a craft on one game object, sent as its int uid, and reports a time from the reply. _handle
 * reads a single int into _time, and _handleComplete dispatches it on COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_205_EndCraft : SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();
        private int _time;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_205_EndCraft(int uid) : base(SocketRequestType.END_CRAFT)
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

		    // The reply is just this int. _time is 0 until it is read, and 0 is what COMPLETE
		    // would carry without a reply.
		    _time = receiveBuffer.ReadInt();
		}
	}
}
