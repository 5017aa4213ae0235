/*
 * Pairs shop good data with the item it yields; GoodId gives the good's id, or -1 when no data is
 * attached.
 */
using Brirerix.items;
using Brirerix.model.proxy.shop;

namespace Brirerix.gui.controls.shop
{
    public class UIShopGoodViewModel
    {
        public GoodInfo GoodInfo;
        public ItemPoint GoodTarget;

        public int GoodId
        {
            get
            {
                return GoodInfo != null ? GoodInfo.id : -1;
            }
        }
    }
}
