/*
 * Keeps the view store, which holds the amounts shown to the player, in step with the real store.
 * A negative delta from PROCESS_ITEM_DELTA is subtracted from the view store at once. A gain is
 * added only when DropSignals reports a finished drop, after the count is clamped against the view
 * store. Both paths re-dispatch the change as PROCESS_ITEM_VIEW_DELTA (type, id, count). When
 * Settings.IsDebugUid is set, a coroutine compares the two stores every Time seconds and shows a
 * fly message for a key that has stayed out of sync for more than Count checks in a row.
 */
using System.Collections;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.controller;
using Brirerix.controller.drop;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.modules.resource {
    /// <summary>
    /// Занимается актуализацией хранилища видимых ресурсов. 
    /// Слушает операции с хранилищем ресурсов и операции с дропом
    /// </summary>
    public class ResourceViewStoreActualizer {
        [Inject] public DropSignals DropSignals;
        [Inject] public ResourceSignals ResourceSignals;
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public AppContext AppContext;
        [Inject] public FlyMessageCmds FlyMessage;
        [Inject] public IResourceCmds ResourceCmds;

        /// <summary>
        /// Mismatch record for one store key: the latest real and view items, and how many checks
        /// in a row found them different.
        /// </summary>
        private class ValidResult {
            public ItemPoint trueItem;
            public ItemPoint factItem;
            public int count;

            public string GetMessage() {
                // A missing view item is reported as a view count of 0, which matches how
                // IsInvalide treats it.
                if (trueItem != null && factItem == null) return $"рассинхрон type={trueItem.type} id={trueItem.id} real count={trueItem.count}, view count={0} R{count}";
                if (trueItem != null && factItem != null) return $"рассинхрон type={trueItem.type} id={trueItem.id} real count={trueItem.count}, view count={factItem.count} R{count}";
                return "Неизвестный рассинхрон";
            }
        }
        
        /// <summary>
        /// Created lazily on the first mismatch, so it stays null while the stores agree.
        /// </summary>
        private Dictionary<string, ValidResult> _invalidItems;

        /// <summary>
        /// A key is reported only once its run of mismatches exceeds this, so on the 5th check in a
        /// row; with Time at 5 seconds that is after about 20 to 25 seconds.
        /// </summary>
        private const int Count = 4;
        private const int Time = 5;

        public void Init() {
            DropSignals.DropItemFinished.add(onDropFinished);
            ResourceSignals.PROCESS_ITEM_DELTA.add(onItemPointDelta);
            if (Settings.IsDebugUid) {
                AppContext.CoroutineContainer.StartCoroutine(checkViewModelIsValid());
            }
        }

        private IEnumerator checkViewModelIsValid() {
            // Loops for as long as the coroutine container keeps it running; there is no exit
            // condition.
            while (true) {
                check();
                showMessage();
                yield return new WaitForSeconds(Time);
            }
        }

        private void showMessage() {
            if (_invalidItems == null) return;
            // At most one message per pass: the first record over the threshold. The "and more"
            // figure counts every tracked key, including keys still below the threshold.
            foreach (var validResult in _invalidItems.Values) {
                if (validResult.count > Count) {
                    FlyMessage.FlyMessage(new TextData()
                        {Value = validResult.GetMessage() + $" и еще {_invalidItems.Count - 1} рассинхронов"}, 0.3f);
                    return;
                }
            }
        }

        private void check() {
            // Only keys of the real store are compared, so a key that exists only in the view
            // store is never flagged.
            foreach (var key in ResourceProxy.RealStore.Store.Keys) {
                ItemPoint realItemPoint = ResourceProxy.RealStore.Store.Get(key);
                ItemPoint viewItemPoint = ResourceProxy.ViewStore.Store.Get(key);
                if (IsInvalide(realItemPoint, viewItemPoint)) {
                    addInvalid(key, realItemPoint, viewItemPoint);
                }
                else {
                    removeInvalid(key);
                }
            }
        }

        bool IsInvalide(ItemPoint realItemPoint, ItemPoint viewItemPoint) {
            // A missing item counts as 0, so an absent entry and an entry with count 0 are treated
            // as equal.
            var viewCount = viewItemPoint != null ? viewItemPoint.count : 0;
            var realCount = realItemPoint != null ? realItemPoint.count : 0;
            return viewCount != realCount;
        }

        void removeInvalid(string key) {
            // A key that matches again loses its record, so its mismatch count restarts from 1 if
            // it drifts later.
            if (_invalidItems == null) return;
            if (_invalidItems.ContainsKey(key)) {
                _invalidItems.Remove(key);
            }
        }

        void addInvalid(string key, ItemPoint trueItem, ItemPoint factItem) {
            if (_invalidItems == null) {
                _invalidItems = new Dictionary<string, ValidResult>();
            }

            // A key with no record starts at count 1; an existing record takes the newest items
            // and counts one more consecutive mismatch.
            var item = _invalidItems.Get(key);
            if (item == null) {
                item = new ValidResult() {
                    trueItem = trueItem,
                    factItem = factItem,
                };
                _invalidItems[key] = item;
                item.count = 1;
            }
            else {
                item.trueItem = trueItem;
                item.factItem = factItem;
                item.count++;
            }
        }

        private void onItemPointDelta(ItemPoint item) {
            // Only spending is mirrored here. Positive deltas are ignored, and gains reach the
            // view store only through onDropFinished.
            if (item.count < 0) {
                ResourceProxy.ViewStore.AppendCount(item.type, item.id, item.count);
                ResourceSignals.PROCESS_ITEM_VIEW_DELTA.dispatch(item.type, item.id, item.count);
            }
        }

        private void onDropFinished(int type, int id, int count) {
            // Drops with zero or negative count change nothing.
            if (count > 0) {
                var modifier = new ItemPoint() {
                    type = type,
                    id = id,
                    count = count
                };
                // The restriction changes modifier.count in place, so both the append and the
                // dispatch use the clamped value. Example: limit 100, view count 95, drop of 10
                // gives 5.
                ResourceCmds.ApplyCountRestriction(modifier,ResourceProxy.ViewStore);
                ResourceProxy.ViewStore.AppendCount(modifier);
                ResourceSignals.PROCESS_ITEM_VIEW_DELTA.dispatch(modifier.type, modifier.id, modifier.count);
            }
        }
    }
}
