/*
 * Feeds one animal, sending its uid as an int, and reports three ints from the reply. _handle
 * reads the uid, recipe uid and timer uid in that order, and _handleComplete dispatches them to
 * COMPLETE in the same order.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_218_FeedAnimal : SocketRequest_Adv
	{
		public Promise<int, int, int> COMPLETE = new Promise<int, int, int>();
        private int _uid;
        private int _recipeUid;
        private int _timerUid;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_218_FeedAnimal(int uid) : base(SocketRequestType.FEED_ANIMAL)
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

	        COMPLETE.dispatch(_uid, _recipeUid, _timerUid);
		}

		//============================================================
		// handle receive buffer
		//------------------------------------------------------------
		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    // Three ints in fixed order make up the whole reply. Reordering these reads would swap
		    // the values listeners see. The uid here is the reply's, not the constructor argument.
		    _uid = receiveBuffer.ReadInt();
            _recipeUid = receiveBuffer.ReadInt();
            _timerUid = receiveBuffer.ReadInt();
		}
	}
}
