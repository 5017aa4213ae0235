/*
 * Groups general game object operations that go out as requests. Move, Flip, Sell, ChangeViewIndex
 * and ObjectsToStore pass their request to _send and return nothing, so the caller gets no reply
 * from them. The other four use _request and return the request's COMPLETE promise. The methods
 * share no state.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.model.deploy;
using Brirerix.net.sock.requests.data_request;
using Brirerix.net.sock.requests.data_request.gameObject;

namespace Brirerix.net.bridge
{
    public class NetBridge_GameObjectUtils : NetBridge_Base, INetBridge_GameObjectUtils
    {
        public void Move(int uid, int node, bool isService, int id)
        {
            // All four arguments go into the request in the order given; nothing here checks them.
            _send(new SR_200_MoveGameObj(uid, node, isService, id));
        }

        public void Flip(int uid)
        {
            _send(new SR_201_FlipGameObj(uid));
        }

        public void Sell(int uid)
        {
            _send(new SR_202_SellGameObj(uid));
        }

        public void ChangeViewIndex(int uid, int viewIndex)
        {
            _send(new SR_240_ChangeViewIndex(uid, viewIndex));
        }

        public void ObjectsToStore(int type, List<int> uids)
        {
            // The uid list is handed to the request as it is, together with the type.
            _send(new SR_242_ObjToStorage(type, uids));
        }

        public Promise<bool, int, int> Modify(int uid)
        {
            // The reply carries three values, a bool and two ints.
            var request = _request<SR_213_ModifyGameObj>(new SR_213_ModifyGameObj(uid));
            return request.COMPLETE;
        }

        public Promise<int> FromStoreToFarm(int farmUid, int strId)
        {
            var request = _request<SR_246_ObjInFarmFromStore>(new SR_246_ObjInFarmFromStore(farmUid, strId));
            return request.COMPLETE;
        }

        public Promise<int ,int> ModifyCatalyst(int uid)
        {
            var request = _request<SR_239_ModeCatalyst>(new SR_239_ModeCatalyst(uid));
            return request.COMPLETE;
        }

        public Promise<List<uint>> ObjFromStore(int objectId, List<DeployPosition> positions)
        {
            // The positions list is forwarded with the object id, and the reply is a list of uint
            // rather than int.
            var request = _request<SR_3_ObjFromStore>(new SR_3_ObjFromStore(objectId, positions));
            return request.COMPLETE;
        }
    }
}
