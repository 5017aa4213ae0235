/*
 * Offers a single call that sends an interaction request for one trash object by uid. It returns
 * the promise of the reply, typed as a list of ItemPoint.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request.gameObject;

namespace Brirerix.net.bridge
{
    public class NetBridge_GameObjectTrash : NetBridge_Base, INetBridge_GameObjectTrash
    {
        public Promise<List<ItemPoint>> Interact(int uid)
        {
            var request = _request<SR_214_InteractWithTrash>(new SR_214_InteractWithTrash(uid));
            return request.COMPLETE;
        }
    }
}
