/*
 * Starts a craft on a game object and reports the recipe id together with the uid the server
 * assigns to this craft. The constructor keeps the recipe id and sends the object uid as an int
 * and the recipe id as a short. _handle reads the new uid as an int, and _handleComplete
 * dispatches (recipeId, recipeUid).
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_203_StartCraft : SocketRequest_Adv
	{
		public Promise<int, int> COMPLETE = new Promise<int, int>();
        private int _recipeId = -1;
        /// <summary>
        /// Stays -1 until the reply's int is read.
        /// </summary>
        private int _recipeUid = -1;

        //============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_203_StartCraft(int uid, int recipeId) : base(SocketRequestType.START_CRAFT)
        {
		    // Kept so that COMPLETE can echo the requested recipe id, since the reply does not
		    // carry it.
		    _recipeId = recipeId;
            // to buffer
			_sendBuffer.WriteInt(uid);
            _sendBuffer.WriteShort(recipeId);
		}

	    //============================================================
		// handle complete
		//------------------------------------------------------------
		override protected void _handleComplete()
		{
		    base._handleComplete();

	        COMPLETE.dispatch(_recipeId, _recipeUid);
        }

        //============================================================
		// handle receive buffer
		//------------------------------------------------------------
        override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);

		    _recipeUid = receiveBuffer.ReadInt();
		}
	}
}
