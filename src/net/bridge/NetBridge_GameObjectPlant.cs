/*
 * Wraps plant actions as request objects keyed by uid and returns their promises from the
 * inherited _request. Seed is the one exception: it returns COMPLETE_BASE, a Promise with no type
 * arguments, so its listeners get no value. All other methods return typed COMPLETE promises.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request.gameObject;

namespace Brirerix.net.bridge
{
    public class NetBridge_GameObjectPlant : NetBridge_Base, INetBridge_GameObjectPlant
    {
        public Promise Seed(int uid, int goodId)
        {
            var request = _request<SR_229_SeedPlant>(new SR_229_SeedPlant(uid, goodId));
            // COMPLETE_BASE is used here because the method's return type is the untyped Promise.
            return request.COMPLETE_BASE;
        }

        public Promise<int, ItemPoint> Boost(int uid, ItemPoint cost)
        {
            // The caller's cost goes into the request, and the reply pairs an int with an
            // ItemPoint.
            var request = _request<SR_230_SkipSeedPlantTime>(new SR_230_SkipSeedPlantTime(uid, cost));
            return request.COMPLETE;
        }

        public Promise<List<ItemPoint>> GetDrop(int uid)
        {
            var request = _request<SR_231_GetSeedPlantDrop>(new SR_231_GetSeedPlantDrop(uid));
            return request.COMPLETE;
        }

        public Promise<int> ActualTime(int uid)
        {
            var request = _request<SR_232_ActualSeedPlantTime>(new SR_232_ActualSeedPlantTime(uid));
            return request.COMPLETE;
        }

        public Promise<int, int> Start(int uid)
        {
            var request = _request<SR_244_SeedPlant_Start>(new SR_244_SeedPlant_Start(uid));
            return request.COMPLETE;
        }
    }
}
