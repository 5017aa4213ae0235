/*
 * Sends meta bot requests through the inherited _request and returns each request's COMPLETE
 * promise. Init and Activate take no arguments, while Get and Handle name a bot by id.
 */
using Brirerix.items;
using Brirerix.modules.metaBots.data;
using Brirerix.net.sock.requests.data_request;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.bridge
{
    public class NetBridge_MetaBots : NetBridge_Base, INetBridge_MetaBots
    {
        public Promise<MetaBotStateInfo> Init()
        {
            var request = _request<SR_3100_MetaBotsInit>(new SR_3100_MetaBotsInit());
            return request.COMPLETE;
        }

        public Promise<bool> Activate()
        {
            var request = _request<SR_3101_MetaBotsActivate>(new SR_3101_MetaBotsActivate());
            return request.COMPLETE;
        }

        public Promise<MetaBotHandlerStateInfo> Get(int botId)
        {
            // The reply for one bot id is a MetaBotHandlerStateInfo, separate from the overall
            // state that Init returns.
            var request = _request<SR_3102_MetaBotsGet>(new SR_3102_MetaBotsGet(botId));
            return request.COMPLETE;
        }

        public Promise<bool> Handle(List<ItemPoint> items, int botId, int clickIndex, int clickCount)
        {
            // The items list, bot id, click index and click count are forwarded in that order, and
            // the reply is a single bool.
            var request = _request<SR_3103_MetaBotsHandle>(new SR_3103_MetaBotsHandle(items, botId, clickIndex, clickCount));
            return request.COMPLETE;
        }
    }
}
