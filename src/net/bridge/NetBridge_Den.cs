/*
 * Turns each den action into one request object and hands it to the inherited helpers. Seven
 * methods go through _request and return the request's COMPLETE promise, so callers read the reply
 * through that promise. Collect goes through _send and returns nothing. The class holds no fields,
 * so inside this bridge no call depends on another.
 */
using Brirerix.items;
using Brirerix.modules.den.data;
using Brirerix.net.sock.requests.data_request.den;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.bridge
{
    public class NetBridge_Den : NetBridge_Base, INetBridge_Den
    {
        public Promise<DenInitInfo> Init()
        {
            var request = _request<SR_2200_DenInit>(new SR_2200_DenInit());
            return request.COMPLETE;
        }

        public Promise<bool, int> Activate()
        {
            var request = _request<SR_2201_DenActivate>(new SR_2201_DenActivate());
            return request.COMPLETE;
        }

        public Promise<bool> Hire(int hireIndex)
        {
            var request = _request<SR_2202_DenHire>(new SR_2202_DenHire(hireIndex));
            return request.COMPLETE;
        }

        public Promise<List<DenGoodInfo>> GetGoods(ItemPoint element)
        {
            // The element argument is only passed on in the request, and the reply is a list of
            // DenGoodInfo.
            var request = _request<SR_2203_DenGetGoods>(new SR_2203_DenGetGoods(element));
            return request.COMPLETE;
        }

        public Promise<bool> BuyGood(int goodIndex)
        {
            var request = _request<SR_2204_DenBuyGood>(new SR_2204_DenBuyGood(goodIndex));
            return request.COMPLETE;
        }

        public Promise<bool, int> ActualResp()
        {
            var request = _request<SR_2205_DenActualResp>(new SR_2205_DenActualResp());
            return request.COMPLETE;
        }

        public Promise<int, int> ActualHire()
        {
            var request = _request<SR_2206_DenActualHire>(new SR_2206_DenActualHire());
            return request.COMPLETE;
        }

        public void Collect()
        {
            // Nothing is sent in the request and no promise is returned, so the caller gets no
            // reply here.
            _send(new SR_2207_DenCollectAward());
        }
    }
}
