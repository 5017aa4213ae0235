/*
 * Plants a seed by sending the object uid as an int and the good id as a short. It declares no
 * COMPLETE promise and overrides no reply handling.
 */
using UnityEngine;
using Brirerix;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_229_SeedPlant : SocketRequest_Adv
    {
        //============================================================
        // Constructor
        //------------------------------------------------------------
        public SR_229_SeedPlant(int uid, int goodId) : base(SocketRequestType.SEED_PLANT)
        {
            // to buffer
            _sendBuffer.WriteInt(uid);
            _sendBuffer.WriteShort(goodId);
        }
    }
}
