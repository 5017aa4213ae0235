/*
 * Sends a craft start in one slot of a game object without reading a reply.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_208_StartParalCraft : SocketRequest_Message
	{
		//============================================================
		// Constructor
		//------------------------------------------------------------
		public SR_208_StartParalCraft(int uid, int slotIndex, int recipeId)
            : base(SocketRequestType.START_PARAL_CRAFT)
        {
            // to buffer
            _sendBuffer.WriteInt(uid);
            // The recipe id is written as a short before the slot index byte, the reverse of the
            // constructor's parameter order, so the wire layout is uid, recipe, slot.
            _sendBuffer.WriteShort(recipeId);
            _sendBuffer.WriteByte(slotIndex);
		}
	}
}
