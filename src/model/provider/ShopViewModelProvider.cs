/*
 * Builds the list behind a shop tab, with one model for each good on the tab. On storage-target
 * tabs it adds one model for each owned object that no good sells. NotAvailableViewKey chooses the
 * text explaining why a good cannot be bought.
 */
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.conditions.utils;
using Brirerix.gui.controls.shop;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.shop;

namespace Brirerix.model.provider
{
    public class ShopViewModelProvider
    {
        [Inject] public ShopProxy ShopProxy;
        [Inject] public ResourceProxy ResourceProxy;

        public List<UIShopGoodViewModel> GetTabsContent(int tabId)
        {
            List<UIShopGoodViewModel> result = new List<UIShopGoodViewModel>();

            List<GoodInfo> goods = ShopProxy.GetGoodsByTab(tabId);
            foreach (GoodInfo goodInfo in goods)
            {
                UIShopGoodViewModel mdl = new UIShopGoodViewModel();

                mdl.GoodInfo = goodInfo;
                mdl.GoodTarget = goodInfo.GetFirstTarget();

                result.Add(mdl);
            }

            // The tab is used without a null check.
            TabInfo tabInfo = ShopProxy.GetTab(tabId);

            if (tabInfo.IsStorageTarget)
            {
                var itemPoints = ResourceProxy.RealStore.GetByType(ItemType.OBJECT);
                if (itemPoints != null && itemPoints.Count > 0)
                {
                    foreach (ItemPoint item in itemPoints)
                    {
                        // Objects that have a good anywhere in the shop are skipped. The models
                        // added here carry no GoodInfo.
                        if (ShopProxy.GetGoodByTarget(item) == null)
                        {
                            UIShopGoodViewModel mdl = new UIShopGoodViewModel();

                            mdl.GoodTarget = item;

                            result.Add(mdl);
                        }
                    }
                }
            }

            return result;
        }

        public TextData NotAvailableViewKey(int goodId)
        {
            var goodInfo = ShopProxy.GetGood(goodId);

            // Unmet conditions take precedence over the level text.
            if (goodInfo.conditions != null && goodInfo.conditions.isTrue == false)
            {
                return ConditionsUtils.GetConditionsTextView(goodInfo.conditions);
            }

            return ConditionsUtils.GetLevelTxtView(goodInfo.Level);
        }
    }
}
