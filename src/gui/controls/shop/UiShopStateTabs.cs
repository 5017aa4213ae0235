/*
 * Builds the grid of shop tabs that the player's level unlocks and passes a picked tab to the
 * shared window observer. On each enable the tab list is rebuilt and padded with -1 placeholders,
 * and it is given to the grid only if it differs from the previous list. The selection listener
 * exists only while enabled. Any earlier selection is cleared first so a previous pick does not
 * stay highlighted.
 */
using System.Collections.Generic;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.shop;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using Mivotix.Di;

namespace Brirerix.gui.controls.shop
{
    class UiShopStateTabs : UiMediatorComposite<int, CompShopStateTabs>
    {
        /// <summary>
        /// Padding rules for the tab list: it holds at least this many entries, and its count is
        /// kept even.
        /// </summary>
        private const int MIN_COUNT = 6;
        private const int ROWS = 2;
        [Inject] public ShopProxy ShopProxy;
        [Inject] public LevelsProxy LevelsProxy;
        [Inject] public UIBuilder UIBuilder;

        private List<int> _tabs;
        private ShopWindowObserver _observer;

        private UiListView<int, CompShopTab, CompGrid> _osaList;

        public UiShopStateTabs(ShopWindowObserver observer)
        {
            _observer = observer;
        }

        protected override void init()
        {
            base.init();
            _osaList = UIBuilder.BuildGrid<int, CompShopTab, UiShopTabRenderer>(View.Content, this, gameObject.transform);
        }

        protected override void enable()
        {
            base.enable();
            var tabs = initActualTabs();

            // Identical data is not reassigned, so the grid is rebuilt only when the set or order
            // of unlocked tabs has changed.
            if (!isActual(tabs))
            {
                _tabs = tabs;
                _osaList.Data = _tabs;
            }
            _osaList.View.Selection.Deselect(_osaList.View.Selection.SelectedIndex);
            _osaList.View.Selection.OnSelectSignal.add(_selectTab);
        }

        protected override void disable()
        {
            _osaList.View.Selection.OnSelectSignal.remove(_selectTab);
            base.disable();
        }

        private void _selectTab(int selectedIndex)
        {
            var tabId = _tabs[selectedIndex];
            // Picking a placeholder cell (-1) or an id with no matching tab does nothing.
            if (tabId != -1 && ShopProxy.GetTab(tabId, true) != null)
            {
                _observer.ChangeTab(tabId);
            }
        }

        private bool isActual(List<int> tabs)
        {
            if (_tabs == null)
                return false;

            if (_tabs.Count != tabs.Count)
                return false;

            // Lists match only if every position holds the same id, so a reordered list counts as
            // changed.
            for (int i = 0; i < _tabs.Count; i++)
            {
                if (_tabs[i] != tabs[i])
                    return false;
            }
            return true;
        }

        private List<int> initActualTabs()
        {
            var tabs = new List<int>();
            foreach (var tabInfo in ShopProxy.tabs.Values)
            {
                // Tabs whose level is above the player's current level are left out.
                if (LevelsProxy.Level < tabInfo.level)
                    continue;

                tabs.Add(tabInfo.id);
            }

            // Example: three unlocked tabs grow to six with three -1 entries; seven unlocked tabs
            // grow to eight.
            while (tabs.Count < MIN_COUNT || tabs.Count % 2 != 0)
            {
                tabs.Add(-1);
            }

            return tabs;
        }
    }
}
