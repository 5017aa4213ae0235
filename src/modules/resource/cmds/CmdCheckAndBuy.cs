/*
 * Checks whether the real store holds every requested item and ends the request in one of several
 * ways. It completes at once when nothing is missing. With ItemsAutoBuy it hands the missing items
 * to ServiceManager and completes. With UI enabled it explains the shortfall: missing diamonds
 * (type 0, id 1) or coins (type 0, id 2) open an empty-resource alert that leads to the shop,
 * items that cannot be bought open a can't-buy alert, and otherwise the NER window opens and the
 * command waits for INITIATE_BUY_ITEMS or CANCEL_BUY_ITEMS. Buying from the NER window pays in
 * diamonds, sends the purchase to the server and applies it locally right away. Each path calls at
 * most one of onComplete and onFail.
 */
using System;
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.controller.pay;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.storage;
using Brirerix.gui.controls;
using Brirerix.gui.controls.ner;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.provider;
using Brirerix.modules.modificator.mainMod;
using Brirerix.net.bridge;
using Brirerix.service;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.modules.resource.cmds {
    public class CmdCheckAndBuy : ICommand {
        [Inject] public ResourceProxyProvider ResourceProxyProvider;
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public IResourceCmds ResourceCmds;
        [Inject] public ServiceManager ServiceManager;
        [Inject] public ItemUtils itemUtils;
        [Inject] public ResourceSignals resourceSignals;
        [Inject] public INetBridge_Utils netBridge;
        [Inject] public IUIRootManager ui;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IDropCmds DropCmds;
        [Inject] public PayCmds PayCmds;
        [Inject] public ILockCmds LockCmds;
        [Inject] public ServerSynchronizer ServerSynchronizer;

        private List<ItemPoint> Items;
        private int NerType;
        private Action _onComplete;
        private Action _onFail;
        /// <summary>
        /// Lock ids are keyed by list reference, so onBuyComplete finds the lock only when handed
        /// the same missing list instance.
        /// </summary>
        private Dictionary<List<ItemPoint>, int> _lockMap = new Dictionary<List<ItemPoint>, int>();

        public CmdCheckAndBuy Init(List<ItemPoint> items, int nerType, Action onComplete, Action onFail) {
            Items = items;
            NerType = nerType;
            _onComplete = onComplete;
            _onFail = onFail;
            return this;
        }

        public void execute() {
            // An empty or null request counts as failure, not success.
            if (Items == null || Items.Count == 0) {
                if (_onFail != null) _onFail();
                return;
            }

            List<ItemPoint> missing = ResourceProxy.RealStore.GetMissing(Items);
            // Хватает пушек !!
            if (missing == null || missing.Count == 0) {
                if (_onComplete != null) _onComplete();
            } else if (Settings.ItemsAutoBuy) {
                // Reports success right after handing the missing items over, without waiting for
                // anything.
                ServiceManager.addItems2(missing, false);

                if (_onComplete != null) _onComplete();
            } else if (Settings.UIEnabled) {
                // Для определения типа НЕРа нам нужно узнать какие ресурсы не хватают.
                // Поэтому начинаем с двух первых: алмазы и монеты. 
                // После этого проверяем остальные.
                var missingDiamonds = ItemUtils.getItem(0, 1, missing);
                // Diamonds are checked before coins, and both before the can't-buy check, so a
                // currency shortfall shows its own alert even when other items are also missing.
                if (missingDiamonds != null && missingDiamonds.count > 0) {
                    showDiamonds(missingDiamonds);
                    if (_onFail != null) _onFail();
                    return;
                }

                var missingCoins = ItemUtils.getItem(0, 2, missing);
                if (missingCoins != null && missingCoins.count > 0) {
                    showCoins(missingCoins);
                    if (_onFail != null) _onFail();
                    return;
                }

                var cantBuyItems = ResourceProxyProvider.GetCantBuyItems(missing);
                if (cantBuyItems!=null && cantBuyItems.Count>0) {
                    showCantBuyItems(cantBuyItems);
                    if (_onFail != null) _onFail();
                    return;
                }
                
                // No callback is called here; the outcome comes from onInitiateBuyItems or
                // onCancelBuyItems.
                ShowNer(missing);
            } else {
                // иначе - сделанный фейл
                if (_onFail != null) _onFail();
            }
        }

        
        private void ShowNer(List<ItemPoint> nerItems) {
            // Both handlers are one-shot, and each removes the other, so only the first of the two
            // signals counts for this command.
            resourceSignals.INITIATE_BUY_ITEMS.addOnce(onInitiateBuyItems);
            resourceSignals.CANCEL_BUY_ITEMS.addOnce(onCancelBuyItems);
            ResourceCmds.OpenNer(nerItems);
        }

        private void onCancelBuyItems() {
            resourceSignals.INITIATE_BUY_ITEMS.remove(onInitiateBuyItems);
            resourceSignals.CANCEL_BUY_ITEMS.remove(onCancelBuyItems);
            _onFail?.Invoke();
        }

        private void onInitiateBuyItems() {
            resourceSignals.INITIATE_BUY_ITEMS.remove(onInitiateBuyItems);
            resourceSignals.CANCEL_BUY_ITEMS.remove(onCancelBuyItems);

            // Recomputed because the store may have changed while the window was open.
            var missing = ResourceProxy.RealStore.GetMissing(Items);
            // If nothing is missing any more, the request completes at once.
            if (missing == null || missing.Count == 0) {
                _onComplete?.Invoke();
                return;
            }
            if (missing != null && missing.Count > 0) {
                // CalcDiamondCost gives an item whose count is the total diamond price. On a
                // shortfall that count is replaced by the difference before the alert: a price of
                // 30 with 12 owned shows 18.
                var totalDiamonds = itemUtils.CalcDiamondCost(missing);
                if (ResourceProxy.RealStore.Diamonds < totalDiamonds.count) {
                    totalDiamonds.count = totalDiamonds.count - ResourceProxy.RealStore.Diamonds;
                    showDiamonds(totalDiamonds);
                    _onFail?.Invoke();
                }
                else {
                    // Input is locked under a new unique id, stored in _lockMap so onBuyComplete
                    // can release it.
                    var id = UniqueId.NewId;
                    _lockMap[missing] = id;
                    LockCmds.Lock(id,true);
                    // The server reply is handled by the ServerSynchronizer callback;
                    // onBuyComplete runs at once and does not wait for it.
                    netBridge.BuyItems(NerType, missing).addOnce(ServerSynchronizer.BuyItems(totalDiamonds));
                    onBuyComplete(missing, totalDiamonds.count);
                }
            }
        }

        
        /// <summary>
        /// Releases the lock, then plays a gain drop for the bought items and a loss drop for the
        /// diamonds. It adds the items to the real store and subtracts the cost (negative = true)
        /// before reporting success.
        /// </summary>
        private void onBuyComplete(List<ItemPoint> missing, int cost) {
            if (_lockMap.ContainsKey(missing)) {
                var id = _lockMap[missing];
                _lockMap.Remove(missing);
                LockCmds.Unlock(id,true);
            }
            DropCmds.Fake(missing, true);
            this.ResourceCmds.Process(missing);
            var diamonds = ItemUtils.diamonds(cost);
            DropCmds.Fake(ItemUtils.toVector(diamonds), false);
            this.ResourceCmds.Process(diamonds, true);

            _onComplete?.Invoke();
        }

        private void showCantBuyItems(List<ItemPoint> cantBuyItems) {
            var data = UIDataUtils.AlarmWindowData();
            // The suffix gives each alert its own UniKey even though all of them share one asset.
            data.UniKey = data.AssetLink.Asset + "_cant_buy";
            data.Data = new AlarmWindowData() {
                Description = AlarmWindowData.CantBuyDescription,
                Header = AlarmWindowData.CantBuyHeader
            };
            ui.Open(data);
        }

        private void showCoins(ItemPoint missingCoins) {
            var data = UIDataUtils.ShowEmptyRes();
            data.UniKey = data.AssetLink.Asset + "_coins";
            data.Data = new AlarmWindowData() {
                Description = AlarmWindowData.ShowCoinsDescription,
                Header = AlarmWindowData.ShowCoinsHeader,
                OnAcceptClick = showCoinsShop
            };
            ui.Open(data);
        }

        private void showCoinsShop() {
            PayCmds.ShowBaseUI(1);
        }

        private void showDiamonds(ItemPoint missingDiamonds) {
            var data = UIDataUtils.ShowEmptyRes();
            data.UniKey = data.AssetLink.Asset + "_diamonds";
            data.Data = new AlarmWindowData() {
                Description = AlarmWindowData.ShowDiamondsDescription,
                Header = AlarmWindowData.ShowDiamondsHeader,
                OnAcceptClick = showDiamondsShop
            };
            ui.Open(data);
        }

        private void showDiamondsShop() {
            PayCmds.ShowBaseUI(0);
        }
    }
}
