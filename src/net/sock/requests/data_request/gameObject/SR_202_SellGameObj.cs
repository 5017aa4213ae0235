/*
 * Sends a sell request for one game object, carrying only its uid as an int. No reply is parsed
 * here.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_202_SellGameObj : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_202_SellGameObj(int uid) : base(SocketRequestType.SELL_GAME_OBJ)
        {
            // to buffer
			_sendBuffer.WriteInt(uid);
		}
	}
}
