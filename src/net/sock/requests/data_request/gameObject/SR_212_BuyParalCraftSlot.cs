/*
 * Sends a purchase of one craft slot as the object uid int followed by the slot index byte. No
 * reply is read.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
	public class SR_212_BuyParalCraftSlot : SocketRequest_Message
	{
		public SR_212_BuyParalCraftSlot(int uid, int slotIndex)
            : base(SocketRequestType.BUY_PARAL_CRAFT_SLOT)
        {
            // to buffer
            _sendBuffer.WriteInt(uid);
            _sendBuffer.WriteByte(slotIndex);
		}
	}
}
