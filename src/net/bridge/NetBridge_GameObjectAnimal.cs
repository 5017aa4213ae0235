/*
 * Sends animal actions for one game object, found by uid or by farmUid when buying, each as a
 * request made through the inherited _request. Each method returns the request's COMPLETE promise,
 * whose type arguments match the method's return type.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request.gameObject;

namespace Brirerix.net.bridge
{
    public class NetBridge_GameObjectAnimal : NetBridge_Base, INetBridge_GameObjectAnimal
    {
        public Promise<int> Buy(int farmUid)
        {
            var request = _request<SR_217_BuyObjInFarm>(new SR_217_BuyObjInFarm(farmUid));
            return request.COMPLETE;
        }

        public Promise<int, int, int> Feed(int uid)
        {
            var request = _request<SR_218_FeedAnimal>(new SR_218_FeedAnimal(uid));
            return request.COMPLETE;
        }

        public Promise<int, ItemPoint> Boost(int uid, ItemPoint cost)
        {
            // The cost given by the caller is passed into the request, and the promise's second
            // value is an ItemPoint.
            var request = _request<SR_219_SkipAnimalResp>(new SR_219_SkipAnimalResp(uid, cost));
            return request.COMPLETE;
        }

        public Promise<List<ItemPoint>> GetDrop(int uid)
        {
            var request = _request<SR_220_GetAnimalDrop>(new SR_220_GetAnimalDrop(uid));
            return request.COMPLETE;
        }

        public Promise<int> ActualTime(int uid)
        {
            var request = _request<SR_221_ActualAnimalTime>(new SR_221_ActualAnimalTime(uid));
            return request.COMPLETE;
        }
    }
}
