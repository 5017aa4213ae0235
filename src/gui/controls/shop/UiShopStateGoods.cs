/*
 * Shows the goods of one shop tab in a list and records which goods were scrolled into view.
 * Setting Data to a tab id reloads the list from the view-model provider, sorts it and hands it to
 * the list view. The visibility observer reports shown indexes into a set that is cleared on
 * enable and passed to the notice proxy on disable. Clicking a good either starts a stored item or
 * begins a purchase.
 */
using System.Collections.Generic;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.shop;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.modules.shop.com;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.objects.cmds;
using Mivotix.Di;
namespace Brirerix.gui.controls.shop
{
    public class UiShopStateGoods : UiMediatorComposite<int, CompShopStateGoods>, UIListVisibleItemsObserver.IListener
    {
        [Inject] public ShopViewModelProvider ShopViewModelProvider;
        [Inject] public ShopCommands ShopCommands;
        [Inject] public ShopProxyProvider ShopProxyProvider;
        [Inject] public ShopNoticeProxy ShopNoticeProxy;
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public IObjectCmds ObjectCmds;
        [Inject] public UIBuilder UIBuilder;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;

        public List<UIShopGoodViewModel> Goods
        {
            get { return _goods; }
        }

        private List<UIShopGoodViewModel> _goods;

        private UiListView<UIShopGoodViewModel, CompShopGood, CompListView> _osaList;
        /// <summary>
        /// Ids of goods seen since the last enable; because it is a set, scrolling past the same
        /// good twice records it once.
        /// </summary>
        private HashSet<int> _shownGoods = new HashSet<int>();

        protected override void init()
        {
            base.init();
            _osaList = UIBuilder.BuildViewList<UIShopGoodViewModel, CompShopGood, UiShopGoodRenderer>(View.Content, this, gameObject.transform);
            UIBehaviorBuilder.BuildListVisibleItemsObserver(this, _osaList, this);
            View.Content.Selection.OnItemClickSignal.add(onItemClicked);
        }

        protected override void disable()
        {
            // The shown goods are reported before the set is cleared; clearing first would send an
            // empty set.
            ShopNoticeProxy.SetGoodsShown(_shownGoods);
            _shownGoods.Clear();
            base.disable();
        }

        protected override void enable()
        {
            _shownGoods.Clear();
            base.enable();
        }

        public void OnItemShown(int itemIndex)
        {
            // Indexes outside the current list, such as 5 for a three-entry list, are ignored
            // instead of throwing.
            var cashedGoods = _goods;
            if (itemIndex < 0 || itemIndex >= cashedGoods.Count)
                return;

            var item = cashedGoods[itemIndex];
            if (item.GoodInfo == null)
                return;

            _shownGoods.Add(item.GoodInfo.id);
        }

        public override void Destroy(bool destroyGameObject = true)
        {
            View.Content.Selection.OnItemClickSignal.remove(onItemClicked);
            base.Destroy(destroyGameObject);
        }

        private void onItemClicked(int index)
        {
            var item = View.Content.DataSource[index] as UIShopGoodViewModel;
            // Smoke food already in the real store is started from the store instead of bought.
            // Otherwise a purchase starts only if the good has data and the shop proxy allows
            // buying it.
            if (item.GoodTarget.type == ItemType.FOOD_SMOKE && ResourceProxy.RealStore.GetCount(item.GoodTarget) > 0)
            {
                ObjectCmds.StartFromStore(item.GoodTarget.id);
            }
            else if(item.GoodInfo != null && ShopProxyProvider.AvailableToBuy(item.GoodInfo.id))
            {
                ShopCommands.StartBuy(item.GoodInfo.id);
            }
        }
        public override void dataChanged()
        {
            base.dataChanged();
            // Data is the tab id this state was given.
            _goods = ShopViewModelProvider.GetTabsContent(Data);
            _updateGoods();
        }

        private void _updateGoods()
        {
            // The sorted list replaces the unsorted one, so OnItemShown and GetGoodIndex use the
            // same indexes as the view.
            _goods = ShopCommands.SortGoods(Goods);
            View.Content.DataSource = _goods;
        }

        public int GetGoodIndex(int goodId)
        {
            // Linear search by good id. It returns -1 when no list is loaded or no entry matches,
            // and it skips entries without GoodInfo.
            if (_goods != null)
            {
                for (int i = 0; i < _goods.Count; i++)
                {
                    var d = _goods[i];
                    if (d.GoodInfo != null && d.GoodInfo.id == goodId)
                        return i;
                }
            }
            return -1;
        }
    }
}
