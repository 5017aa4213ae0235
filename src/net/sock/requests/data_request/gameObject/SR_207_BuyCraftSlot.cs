/*
 * Sends a request to buy a craft slot for one game object, whose uid is written as an int. No
 * reply is parsed here.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_207_BuyCraftSlot : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_207_BuyCraftSlot(int uid)
            : base(SocketRequestType.BUY_CRAFT_SLOT)
        {
            // to buffer
            _sendBuffer.WriteInt(uid);
		}
	}
}
