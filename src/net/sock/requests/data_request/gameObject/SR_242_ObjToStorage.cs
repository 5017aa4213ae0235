/*
 * Moves a batch of objects to storage without reading a reply. It writes a type byte, a short
 * count, then each uid as an int.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_242_ObjToStorage : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_242_ObjToStorage(int type, List<int> uids)
            : base(SocketRequestType.OBJ_TO_STORAGE)
        {
            // to buffer
            _sendBuffer.WriteByte(type);
            // The count comes from uids.Count, so uids must not be null. An empty list sends a
            // count of 0 and nothing after it.
            _sendBuffer.WriteShort(uids.Count);

            foreach (var uid in uids) {
                _sendBuffer.WriteInt(uid);
            }
		}
	}
}
