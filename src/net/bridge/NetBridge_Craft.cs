/*
 * Wraps each craft operation as one outgoing request object built from the caller's arguments.
 * Methods that return a Promise hand the object to the inherited _request and return its COMPLETE
 * promise, whose type arguments match the method's return type. BuySlot instead passes its object
 * to _send and returns nothing. The class keeps no state between calls, so each call stands alone.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request.gameObject;

namespace Brirerix.net.bridge
{
    public class NetBridge_Craft : NetBridge_Base, INetBridge_Craft
    {
        public Promise<int, int> AddTask(int uid, int recipeId)
        {
            var request = _request<SR_203_StartCraft>(new SR_203_StartCraft(uid, recipeId));
            return request.COMPLETE;
        }

        public Promise<int> Start(int uid)
        {
            var request = _request<SR_245_Craft_Start>(new SR_245_Craft_Start(uid));
            return request.COMPLETE;
        }

        public Promise<int, ItemPoint> Skip(int uid, ItemPoint cost)
        {
            // The cost the caller gives is put into the request, and the promise's second value is
            // an ItemPoint.
            var request = _request<SR_204_SkipCraft>(new SR_204_SkipCraft(uid, cost));
            return request.COMPLETE;
        }

        public Promise<int> End(int uid)
        {
            var request = _request<SR_205_EndCraft>(new SR_205_EndCraft(uid));
            return request.COMPLETE;
        }

        public Promise<List<ItemPoint>> GetAward(int uid, int recipeUid)
        {
            var request = _request<SR_206_GetCraftAward>(new SR_206_GetCraftAward(uid, recipeUid));
            return request.COMPLETE;
        }

        public Promise<bool> Update(int uid)
        {
            var request = _request<SR_241_CraftUpdate>(new SR_241_CraftUpdate(uid));
            return request.COMPLETE;
        }

        public void BuySlot(int uid)
        {
            // Unlike the other methods here, no promise comes back, so a caller cannot see the
            // result of this call through this bridge.
            _send(new SR_207_BuyCraftSlot(uid));
        }
    }
}
