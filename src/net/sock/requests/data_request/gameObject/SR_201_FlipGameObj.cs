/*
 * Sends a flip of one game object, identified by its uid written as an int. As a
 * SocketRequest_Message it reads no reply of its own.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_201_FlipGameObj : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_201_FlipGameObj(int uid)
            : base(SocketRequestType.FLIP_GAME_OBJ)
        {
            // to buffer
            _sendBuffer.WriteInt(uid);
		}
	}
}
