/*
 * Collects the rewards of a completed slot. The slot and a global lock stay held until the server
 * returns the awards. The reply applies the awards, plays the drop animation and resets the slot
 * to EMPTY. It closes the balancer window when no slot remains filled and sets the first-box
 * profile flag once.
 */
namespace Brirerix.controller.box
{
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;
    using global::Glib.utils.commands;

    using Brirerix.items;
    using Brirerix.net.bridge;
    using Brirerix.model.proxy;
    using Brirerix.net;
    using Brirerix.modules.resource;
    using Brirerix.controller.drop;
    using Brirerix.model.box;
    using Brirerix.modules.profileOptions;
    using Brirerix.model.provider;
    using Brirerix.confs;
    using Brirerix.controller.app;
    using Brirerix.gui.core;

    public class CmdBoxCollect:Command
    {
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public INetBridge_Box Srv;
        [Inject] public IServerTime ServerTime;
        [Inject] public IResourceCmds ResourceCmds;
        [Inject] public IDropCmds DropCmds;
        [Inject] public BoxSignals BoxSignals;
        [Inject] public ProfileOptions ProfileOptions;
        [Inject] public IItemInfoProvider ItemInfoProvider;
        [Inject] public ILockCmds LockCmds;
        [Inject] public IUIRootManager UIRootManager;
        #endregion


        #region PARAMS
        int _slotIndex;
        BoxSlotModel _slot;
        public CmdBoxCollect Init(int slotIndex)
        {
            _slotIndex = slotIndex;
            return this;
        }        
        #endregion


        #region COMMAND
        public override void execute()
        {
            base.execute();
            
            if (BoxProxy.IsActivated == false)
                return;

            _slot = BoxProxy.GetSlotModel(_slotIndex, true);
            if (_slot.State != BoxSlotStates.COMPLETE)
                return;

            if (_slot.IsLocked == true)
                return;

            // The slot lock blocks a second collect, and the global lock id is kept so the reply
            // can release it.
            _slot.IsLocked = true;
            _lockId = LockCmds.Lock();
            Srv.Collect(_slot.Index, _slot.BoxId).addOnce(_requestComplete);
        }        
        #endregion


        #region SERVER
        int _lockId;
        void _requestComplete(List<ItemPoint> awards)
        {
            LockCmds.Unlock(_lockId);
            _slot.IsLocked = false;
            ResourceCmds.Process(awards, false);


            //Анимация показа выподавшей награды
            BoxItemInfo info = ItemInfoProvider.getBoxInfo(_slot.BoxId);
            // Falls back to AssetLink.Null when the box has no drop award or no drop info is
            // found.
            DropItemInfo dropInfo = (info.DropAward != null) ? ItemInfoProvider.getDropItemInfo(info.DropAward.id) : null;
            DropCmds.BoxDrop(awards, (dropInfo != null) ? dropInfo.BoxAnim : Brirerix.gui.utils.AssetLink.Null);



            _slot.Timestamp = ServerTime.CurrentTime;
            _slot.State = BoxSlotStates.EMPTY;
            // Clearing BoxId along with the EMPTY state makes the slot available to
            // GetSlotByState(EMPTY).
            _slot.BoxId = -1;
            // SlotStateChanged makes BoxMediatorHandler remove this slot's location object.
            BoxSignals.SlotStateChanged.dispatch(_slotIndex);
            BoxSignals.SlotCollected.dispatch(_slotIndex);

            if (BoxProxy.HasNotEmptySlot() == false)
                UIRootManager.Close("BalancerWindow");

            // The profile flag is written only the first time.
            if (ProfileOptions.firstBalancerBoxOpened.isTrue())
                return;

            ProfileOptions.firstBalancerBoxOpened.change(true);
        }               
        #endregion
    }
}
