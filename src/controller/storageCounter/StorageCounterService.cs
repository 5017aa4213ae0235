/*
 * Shows a counter popup for each storage while dropped items fly toward it. When a flight starts,
 * the item is mapped to a storage id; the code either opens a popup in the lowest free slot or
 * raises the counter of that storage's existing popup. When a flight finishes, the popup's slider
 * is set and a decrement is scheduled after SHOW_WINDOW_TIME seconds. At zero the popup closes and
 * its entry is removed, which frees its slot. Activate must run first so the drop signals are
 * subscribed.
 */
using Brirerix.controller.drop;
using Brirerix.gui.controls.storageCounter;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model.provider;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.storageCounter
{
    public class StorageCounterService
    {
        [Inject]
        public StorageCounterCmds StorageCounterCmds;

        [Inject]
        public DropSignals DropSignals;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public StorageProxyProvider StorageProxyProvider;

        [Inject]
        public UIRootMngProxy UIRootMngProxy;

        public const float SHOW_WINDOW_TIME = 2f;
        public const float STORAGE_DEFAULT_DELTA_X = -135f;

        /// <summary>
        /// Holds one entry per storage id that has an open popup; each key equals its entry's
        /// StorageId.
        /// </summary>
        private Dictionary<int, CounterProcessDo> _counterProcesses = new Dictionary<int, CounterProcessDo>();

        public void Activate()
        {
            DropSignals.StartDropPlusFlight.add(OnDropStartFlight);
            DropSignals.DropItemFinished.add(OnDropFinishedFlight);
            // Resetting here discards any entries from an earlier activation.
            _counterProcesses = new Dictionary<int, CounterProcessDo>();
        }

        public void Destroy()
        {
            DropSignals.StartDropPlusFlight.remove(OnDropStartFlight);
            DropSignals.DropItemFinished.remove(OnDropFinishedFlight);
            _counterProcesses = new Dictionary<int, CounterProcessDo>();
        }

        private void OnDropStartFlight(ItemPoint aItemPoint)
        {
            int storageId = StorageProxyProvider.GetStorageId(aItemPoint);

            // A storage id of -1 means the item maps to no storage, so no popup is shown.
            if (storageId == -1)
            {
                return;
            }

            if (_counterProcesses.ContainsKey(storageId))
            {
                CounterProcessDo process = _counterProcesses[storageId];
                // A second flight to the same storage reuses the popup and only raises the
                // counter; ItemCount keeps the first flight's count.
                process.Counter++;
            }
            else
            {
                int slotId = GetAvailableSlot();
                string counterWindowId = StorageCounterCmds.ShowCounter(slotId, storageId);

                _counterProcesses.Add(storageId, new CounterProcessDo()
                {
                    SlotId = slotId,
                    CounterWindowId = counterWindowId,
                    StorageId = storageId,
                    Counter = 1,
                    ItemCount = aItemPoint.count
                });
            }
        }

        private void OnDropFinishedFlight(int aItemType, int aItemId, int aItemCount)
        {
            int storageId = StorageProxyProvider.GetStorageId(aItemType, aItemId);

            // Finished flights for storages without a popup are ignored, including items that map
            // to -1.
            if(storageId == -1 || !_counterProcesses.ContainsKey(storageId))
            {
                return;
            }
            CounterProcessDo process = _counterProcesses[storageId];
            if (process != null)
            {
                UiStorageCounterWindow counterWin = UIRootMngProxy.GetMediator(process.CounterWindowId) as UiStorageCounterWindow;

                if(counterWin != null)
                {
                    counterWin.SetSlider(process.ItemCount);
                }

                // Each finished flight schedules its own decrement. With Counter 2, the first
                // delay leaves 1 and the window stays; the second brings it to 0 and closes it.
                AppContext.CoroutineContainer.StartCoroutine(DelayedCloseWin(SHOW_WINDOW_TIME, process));
            }
        }

        private IEnumerator DelayedCloseWin(float aDelay, CounterProcessDo aProcess)
        {
            yield return new WaitForSeconds(aDelay);

            aProcess.Counter--;

            // Works on the captured process object, so the close and the removal apply to the
            // entry that was counted.
            if (aProcess.Counter < 1)
            {
                StorageCounterCmds.CloseCounter(aProcess.CounterWindowId);
                _counterProcesses.Remove(aProcess.StorageId);
            }
        }

        /// <summary>
        /// Picks the lowest slot number not held by an open popup. When the map is empty,
        /// the result is 0.
        /// </summary>
        private int GetAvailableSlot()
        {
            // Example: with slots 0 and 2 in use, Count is 2; slot 0 is taken, so slot 1 is
            // returned. With slots 0 and 1 in use, the loop finds none free and returns Count, 2.
            for (int slotNumber = 0; slotNumber < _counterProcesses.Count; slotNumber++)
            {
                bool taken = false;
                foreach (KeyValuePair<int, CounterProcessDo> pair in _counterProcesses)
                {
                    if (pair.Value.SlotId == slotNumber)
                    {
                        taken = true;
                        break;
                    }
                }
                if (!taken)
                {
                    return slotNumber;
                }
            }

            return _counterProcesses.Count;
        }

        private class CounterProcessDo
        {
            public int SlotId;
            public string CounterWindowId;
            public int StorageId;
            public int Counter;

            public int ItemCount;
        }
    }
}
