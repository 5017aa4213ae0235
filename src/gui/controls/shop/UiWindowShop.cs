/*
 * Root shop window: shows the player's coin and diamond counts, hosts the tabs and goods states,
 * and keeps the title and back button in step with the shared observer. On enable it subscribes to
 * resource, state and tab signals and to the back button, refreshes everything and plays the open
 * sound. On disable it removes the same handlers and resets the observer state to NAN. The back
 * button only sets the observer to TABS; the child states react through their own subscriptions.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.shop;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.controller.sound;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.shop
{
    public class UiWindowShop : UiRootMediator<int, CompWindowShop>
    {
        /// <summary>
        /// State names shared by the observer and the child state machine; NAN means no state has
        /// been chosen yet.
        /// </summary>
        public class States
        {
            public const string NAN = "NAN";
            public const string TABS = "TABS";
            public const string GOODS = "GOODS";
        }

        [Inject] public ResourceProxy Resource;
        [Inject] public ShopProxy ShopProxy;
        [Inject] public ResourceSignals ResourceSignals;
        
        [Inject] public ShopWindowObserver ShopWindowObserver;

        public UiShopStates ShopStates
        {
            get { return _states; }
        }

        /// <summary>
        /// Zero-count coin and diamond items keyed by uniqId; they define which items have their
        /// real counts shown and which item changes trigger a refresh.
        /// </summary>
        private Dictionary<string, ItemPoint> _items;
        private UiListView<ItemPoint, CompItemPoint, CompListStatic> _resourceList;
        private UiShopStates _states;

        private TextData _titleData = new TextData { TextLink = "WindowShop.Title" };
        [Inject]
        public UIBuilder Builder;

        [Inject]
        public ISoundCmds SoundCmds;

        protected override void init()
        {
            base.init();
            _items = new Dictionary<string, ItemPoint>();
            var item = ItemUtils.coins(0);
            _items[item.uniqId] = item;
            item = ItemUtils.diamonds(0);
            _items[item.uniqId] = item;

            _resourceList = UIBuilder.BuildItemList<CompListStatic>(View.ResourceList, this);
            _states = new UiShopStates(ShopWindowObserver);
            // Built with new, so it is injected by hand, then initialized on the View.States
            // component and added as a child.
            injector.InjectInto(_states);
            _states.InitializeTyped(View.States, null);
            AddChild(_states);
        }

        protected override void enable()
        {
            base.enable();
            ResourceSignals.PROCESS_ITEM.add(onProcessItem);
            updateResources();
            // The title and back button are set once here, because the signals subscribed next
            // report only later changes.
            updateStates();
            ShopWindowObserver.StateChangeSgn.add(updateStates);
            ShopWindowObserver.TabChangeSgn.add(updateTabs);
            View.BtnBack.Click.add(_backClicked);
            SoundCmds.Play("shop_open");
        }

        private void _backClicked(PointerEventData pointerEventData)
        {
            ShopWindowObserver.CurrentState = UiWindowShop.States.TABS;
        }

        private void updateTabs()
        {
            updateTitle();
        }

        private void updateStates()
        {
            updateTitle();
            // The back button is visible only in the goods state.
            View.BtnBack.gameObject.SetActive(ShopWindowObserver.CurrentState == States.GOODS);
        }

        private void updateTitle()
        {
            switch (ShopWindowObserver.CurrentState)
            {
                case States.GOODS:
                    // In GOODS the title is the name of the tab stored as the observer's current
                    // tab id; every other state shows the fixed window title.
                    View.Title.Data = ShopProxy.tabs[ShopWindowObserver.CurrentTab].TabName;
                    break;
                default:
                    View.Title.Data = _titleData;
                    break;
            }
        }

        private void onProcessItem(ItemPoint item)
        {
            // Only coin or diamond changes refresh the list; other items are ignored.
            if (item != null && _items.ContainsKey(item.uniqId))
            {
                updateResources();
            }
        }

        private void updateResources()
        {
            // The list shows store entries for the tracked items, so it reflects current counts
            // instead of the zero-count keys.
            _resourceList.View.DataSource = Resource.RealStore.GetItems(_items.Values.ToArray());
        }

        protected override void disable()
        {
            ShopWindowObserver.StateChangeSgn.remove(updateStates);
            ShopWindowObserver.TabChangeSgn.remove(updateTabs);
            ResourceSignals.PROCESS_ITEM.remove(onProcessItem);
            View.BtnBack.Click.remove(_backClicked);
            base.disable();
            // Resetting the state to NAN here lets UiShopStates map it back to TABS when the shop
            // is opened again.
            ShopWindowObserver.CurrentState = States.NAN;
        }
    }
}
