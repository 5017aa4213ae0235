/*
 * Sends a move of a game object without parsing any reply. The wire order is fixed: the uid and
 * node as ints, then the isService flag as a boolean, then the id as a short.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_200_MoveGameObj : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_200_MoveGameObj(int uid, int node, bool isService, int id)
            : base(SocketRequestType.MOVE_GAME_OBJ)
        {
            // to buffer
            _sendBuffer.WriteInt(uid);
            _sendBuffer.WriteInt(node);
            _sendBuffer.WriteBoolean(isService);
            _sendBuffer.WriteShort(id);
		}
	}
}
