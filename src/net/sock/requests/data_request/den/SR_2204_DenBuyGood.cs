/*
 * Sends the index of a den good to buy, written as one byte, and reports whether the server
 * accepted it. _handle reads a single boolean into _isAccept, and _handleComplete passes it to
 * COMPLETE.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.den
{
	public class SR_2204_DenBuyGood : SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();
        private bool _isAccept;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_2204_DenBuyGood(int goodIndex) : base(SocketRequestType.DEN_BUY_GOOD)
        {
            // to buffer
			_sendBuffer.WriteByte(goodIndex);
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

		    // The whole reply is this one boolean. _isAccept keeps its default false until it is
		    // read, so a refusal and an unread reply look the same to listeners.
		    _isAccept = receiveBuffer.ReadBoolean();
		}
	}
}
