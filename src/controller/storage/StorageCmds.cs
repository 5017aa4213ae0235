/*
 * Entry points for storage actions. Upgrades run through a command created and injected on each
 * call. Fullness checks run through one reused check command. Opening toggles the storage window
 * built from UIDataUtils data.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.storage
{
    public class StorageCmds
    {
        [Inject]
        public IInjector injector;

        [Inject]
        public IUIRootManager ui;

        [Inject]
        public UIDataUtils UIDataUtils;

        public void UpgradeStorage(int id)
        {
            CmdStorageUpgrade cmd = new CmdStorageUpgrade() { storageId = id };
            injector.InjectInto(cmd);
            cmd.execute();
        }

        /// <summary>
        /// The check command is created on first use and then reused. Each call runs Init again
        /// before execute, so a later call replaces the item and callbacks of an earlier one.
        /// </summary>
        public void CheckFullStorage(ItemPoint item, Action available = null, Action notAvailable = null)
        {
            if (_checkFullStorage == null)
            {
                _checkFullStorage = injector.InstantiateUnmapped<CmdCheckFullStorage>();
            }
            _checkFullStorage.Init(item, available, notAvailable);
            _checkFullStorage.execute();
        }

        public void CheckFullStorage(List<ItemPoint> items, Action available = null, Action notAvailable = null)
        {
            if (_checkFullStorage == null)
            {
                _checkFullStorage = injector.InstantiateUnmapped<CmdCheckFullStorage>();
            }
            _checkFullStorage.Init(items, available, notAvailable);
            _checkFullStorage.execute();
        }

        public void OpenStorage(int storageId)
        {
            UIRootData data = UIDataUtils.StorageWindowData(storageId);
            ui.Toggle(data);
        }

        /// <summary>
        /// Shared by both CheckFullStorage overloads; it stays null until the first check.
        /// </summary>
        private CmdCheckFullStorage _checkFullStorage;

    }
}
