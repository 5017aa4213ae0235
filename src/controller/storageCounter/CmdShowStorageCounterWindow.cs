/*
 * Opens a storage counter window for one storage at a given slot position and returns the window's
 * unique key. StorageCounterCmds passes that key back to the caller, which later uses it to close
 * the window.
 */
using Glib.utils.commands;
using Brirerix.gui.controls.storageCounter;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.controller.storageCounter
{
    public class CmdShowStorageCounterWindow : Command
    {
        [Inject]
        public IUIRootManager ui;

        [Inject]
        public UIDataUtils UIDataUtils;

        private int _slotNumber;
        private int _storageId;

        public ICommand Init(int aSlotNumber, int aStorageId)
        {
            _slotNumber = aSlotNumber;
            _storageId = aStorageId;
            return this;
        }

        public string execute()
        {
            base.execute();
            UIRootData data = UIDataUtils.StorageCounterWindowData(_storageId);
            // Attaches the slot and storage id to the window data before Open, so the opened view
            // receives both.
            data.Data = new StorageCounterWinDO()
            {
                SlotNumber = _slotNumber,
                StorageId = _storageId
            };

            ui.Open(data);

            return data.UniKey;
        }
    }
}
