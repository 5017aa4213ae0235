/*
 * Shows a buyable good: the name and image come from the base classes, with an optional count text
 * for targets of type 1 and a list of cost points for one unit. GoodInfo must be set; the renderer
 * assigns this state only after AvailableToBuy passed for it.
 */
using Mivotix.Di;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.model.provider;
using Brirerix.gui.controls.items;
using Brirerix.gui.controls.lists;
using Brirerix.gui.comp.list;
using Brirerix.utils;
using Brirerix.gui.comp.shop;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using UIWidgets;

namespace Brirerix.gui.controls.shop {
    class UiShopGoodStateNormal : UiShopGoodStateAdv<CompShopGoodNormal> {
        [Inject] public ShopProxyProvider ShopProxyProvider;
        private UiUiList<ItemPoint, CompSimpleList> _cost;

        protected override void init() {
            base.init();
            // Created through the injector, with point counts formatted as CURRENT, and registered
            // as a child mediator.
            _cost = injector.InstantiateUnmapped<UiUiList<ItemPoint, CompSimpleList>>();
            _cost.RendererBuilder = new UIBuilderItemPoint{ Format = ItemPointCountFormat.CURRENT };
            _cost.InitializeTyped(View.Cost);
            AddChild(_cost);
        }

        public override void dataChanged() {
            base.dataChanged();

            if(Data != null) {
                if (Data.GoodTarget.type == 1) {
                    int productCount = ShopProxyProvider.GetTargetCount(Data.GoodInfo.id);
                    int limitCount = ShopProxyProvider.GetLimitCount(Data.GoodInfo.id);
                    // Example: target count 3 with limit 5 gives "3/5"; without a positive limit
                    // only "3".
                    string countText =  limitCount > 0 ? productCount + "/" + limitCount : productCount.ToString();
                    View.TxtCount.Data = 
                        LocalizeTextUtils.GetTextDataWithSimpleParams("UI", "WindowShop.GoodCount", new object[] { countText });
                } else {
                    View.TxtCount.Data = null;
                }

                // Cost of a single unit, wrapped in a new ObservableList on each data change.
                _cost.Data = new ObservableList<ItemPoint>(ShopProxyProvider.CurrentCost(Data.GoodInfo.id, 1), true);
            }
            else {
                View.TxtCount.Data = null;
                _cost.Data = null;
            }
        }
    }
}
