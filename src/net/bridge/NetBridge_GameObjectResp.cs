/*
 * Sends each action on one object, found by uid, as its own request via the inherited _request and
 * returns that request's COMPLETE promise.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.net.sock.requests.data_request.gameObject;

namespace Brirerix.net.bridge
{
    public class NetBridge_GameObjectResp : NetBridge_Base, INetBridge_GameObjectResp
    {
        public Promise<List<ItemPoint>> Handle(int uid)
        {
            var request = _request<SR_223_UseRespObj>(new SR_223_UseRespObj(uid));
            return request.COMPLETE;
        }

        public Promise<int, ItemPoint> Boost(int uid, ItemPoint cost)
        {
            // The cost is forwarded in the request, and the reply pairs an int with an ItemPoint.
            var request = _request<SR_224_SkipRespObjTime>(new SR_224_SkipRespObjTime(uid, cost));
            return request.COMPLETE;
        }

        public Promise<int> ActualTime(int uid)
        {
            var request = _request<SR_222_ActualRespObjTime>(new SR_222_ActualRespObjTime(uid));
            return request.COMPLETE;
        }

        public Promise<int> Start(int uid)
        {
            var request = _request<SR_243_RespObj_Start>(new SR_243_RespObj_Start(uid));
            return request.COMPLETE;
        }
    }
}
