/*
 * Den server calls: init, activation, hiring by index, listing goods for an element, buying by
 * good index, and two actual-state queries. Collect returns void, so it gives no reply.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.den.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Den : INetBridge
    {
        Promise<DenInitInfo> Init();
        Promise<bool, int> Activate();
        Promise<bool> Hire(int hireIndex);
        Promise<List<DenGoodInfo>> GetGoods(ItemPoint element);
        Promise<bool> BuyGood(int goodIndex);
        Promise<bool, int> ActualResp();
        Promise<int, int> ActualHire();
        void Collect();
    }
}
