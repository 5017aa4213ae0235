/*
 * Sends a view index change for one object, with the uid as an int and the view index as a single
 * byte. No reply is parsed.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_240_ChangeViewIndex : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_240_ChangeViewIndex(int uid, int viewIndex)
            : base(SocketRequestType.CHANGE_VIEW_INDEX)
        {
            // to buffer
            _sendBuffer.WriteInt(uid);
			_sendBuffer.WriteByte(viewIndex);
        }
	}
}
