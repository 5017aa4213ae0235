/*
 * Checks whether an item or a list of items fits into storage before an action. If everything
 * fits, it runs the available callback. Otherwise it marks the target storage as almost full,
 * dispatches STORAGE_FULL and opens a one-button alarm whose accept opens that storage's window
 * and whose cancel runs the notAvailable callback.
 */
using Brirerix.comps;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy;
using System.Collections.Generic;
using Glib.utils.commands;
using System;

namespace Brirerix.controller.storage
{
    public class CmdCheckFullStorage : ICommand
    {
        [Mivotix.Di.Inject] public StorageProxyProvider StorageProxyProvider;
        [Mivotix.Di.Inject] public IUIRootManager ui;
        [Mivotix.Di.Inject] public UIDataUtils UIDataUtils;
        [Mivotix.Di.Inject] public SignalMng SignalMng;
        [Mivotix.Di.Inject] public StorageProxy StorageProxy;

        private ItemPoint _item;
        private List<ItemPoint> _items;
        private Action _available;
        private Action _notAvailable;

        public CmdCheckFullStorage()
        {
        }

        /// <summary>
        /// Each Init overload clears the other field, so execute checks exactly one of the single
        /// item or the list.
        /// </summary>
        public void Init(ItemPoint item, Action available = null, Action notAvailable = null)
        {
            _items = null;
            _item = item;
            _available = available;
            _notAvailable = notAvailable;
        }

        public void Init(List<ItemPoint> items, Action available = null, Action notAvailable = null)
        {
            _item = null;
            _items = items;
            _available = available;
            _notAvailable = notAvailable;
        }

        public void execute()
        {
            // notAvailable is never called here directly; it only becomes the alarm window's
            // cancel handler.
            if (_item != null && !StorageProxyProvider.IsCanToAdd(_item))
            {
                showStorageFullWindow();
                return;
            }

            if (_items != null)
            {
                // A non-null result means some item in the list cannot be added.
                ItemPoint item = StorageProxyProvider.HasCantToAddItem(_items);

                if (item != null)
                {
                    showStorageFullWindow();
                    return;
                }
            }

            // When everything fits and no callback was given, the command simply ends.
            if (_available == null)
            {
                return;
            }

            _available();
        }

        private void showStorageFullWindow()
        {
            // For a list, the storage is taken from its first entry; openStorageWindow repeats the
            // same rule.
            int storageId = _item != null ? StorageProxyProvider.GetStorageId(_item) : StorageProxyProvider.GetStorageId(_items[0]);

            // Recording the id lets CmdStorageUpgrade treat this storage as full when it decides
            // how to charge for the upgrade.
            StorageProxy.AlmostFullStorageId = storageId;

            SignalMng.STORAGE_FULL.dispatch(storageId, _item ?? _items[0]);
            UIRootData rootData = UIDataUtils.AlarmWindowOneBtnData();
            // The suffix gives this alarm its own window key.
            rootData.UniKey = rootData.AssetLink.Asset + "_storageFull";
            // Storage id 1 selects the FullStorage texts; any other id selects the FullWarehouse
            // texts.
            rootData.Data = new AlarmWindowData
            {
                Description = storageId == 1 ? AlarmWindowData.FullStorageDescription : AlarmWindowData.FullWarehouseDescription,
                Header = storageId == 1 ? AlarmWindowData.FullStorageHeader : AlarmWindowData.FullWarehouseHeader,
                BtnOk = storageId == 1 ? AlarmWindowData.FullStorageBtn : AlarmWindowData.FullWarehouseBtn,
                OnAcceptClick = openStorageWindow,
                OnCancelClick = _notAvailable
            };

            ui.Open(rootData);
        }

        private void openStorageWindow()
        {
            // Windows tagged "window" are closed before the storage window opens.
            ui.CloseByTag("window");

            int storageId = _item != null ? StorageProxyProvider.GetStorageId(_item) : StorageProxyProvider.GetStorageId(_items[0]);

            UIRootData rootData = UIDataUtils.StorageWindowData(storageId);
            ui.Open(rootData);
        }
    }
}
