/*
 * Finishes a box that has not started crafting by paying the full skip cost. The cost is computed
 * with zero elapsed time, and the player is charged through ResourceCmds.CheckAndBuy. On success,
 * the server request is sent with its reply routed to ServerSynchronizer. The slot is then
 * completed and collected locally straight away, without waiting for that reply.
 */
namespace Brirerix.controller.box
{
    using Mivotix.Di;
    using UnityEngine;
    
    using global::Glib.utils.commands;

    using Brirerix.model.proxy;
    using Brirerix.confs;
    using Brirerix.modules.resource;
    using Brirerix.model.provider;
    using Brirerix.model.box;
    using Brirerix.net;
    using Brirerix.items;
    using Brirerix.controller.drop;
    using Brirerix.net.bridge;
    using Brirerix.controller.app;
    using Brirerix.controller.serverSynchronizer;
    using Brirerix.controller.storage;

    public class CmdBoxForceCraft:Command
    {        
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public ISkipProvider SkipProvider;
        [Inject] public INetBridge_Box Srv;
        [Inject] public IResourceCmds ResourceCmds;
        [Inject] public IDropCmds DropCmds;
        [Inject] public IBoxCmds BoxCmds;
        [Inject] public BoxSignals BoxSignals; 
        [Inject] public IServerTime ServerTime; 
        [Inject] public ILockCmds LockCmds;
        [Inject] public ServerSynchronizer ServerSynchronizer;
        #endregion


        #region PARAMS
        int _slotIndex;
        BoxSlotModel _slot;
        RectTransform _dropPosition;
        public CmdBoxForceCraft Init(int slotIndex, RectTransform dropPosition)
        {
            _slotIndex = slotIndex;
            _dropPosition = dropPosition;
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
            // Only a START_WORK slot qualifies, because slots already crafting go through
            // CmdBoxSkip instead.
            if (_slot.State != BoxSlotStates.START_WORK)
                return;
            
            if (_slot.IsLocked == true)
                return;

            _slot.IsLocked = true;

            // Elapsed time 0 prices the skip for the whole craft duration.
            _cost = SkipProvider.GetSkipCostByElapsed(BoxProxy.GetBoxItemInfo(_slot.BoxId).Time, 0, BoxProxy.GetBoxItemInfo(_slot.BoxId).SkipId);
            ResourceCmds.CheckAndBuy(_cost, NERTypes.BOX_FORSE_START, onComplete, onFail);
        }

        /// <summary>
        /// Payment failed or was cancelled, so only the slot lock needs releasing.
        /// </summary>
        void onFail()
        {
            _slot.IsLocked = false;
        }

        int _lockId;
        ItemPoint _cost;
        void onComplete()
        {
            _lockId = LockCmds.Lock();
            // The reply handler is built from this command's slot, box and cost, so this command
            // does not handle the reply itself.
            Srv.ForseStartCraft(_slot.Index, _slot.BoxId).addOnce(ServerSynchronizer.SynchBoxForceCraft(_slotIndex, _slot.BoxId, _cost));
            requestComplete(_cost);
        }
        #endregion


        #region SERVER
        void requestComplete(ItemPoint cost)
        {
            LockCmds.Unlock(_lockId);
            // The slot must be unlocked and COMPLETE before BoxCmds.Collect, which returns early
            // otherwise.
            _slot.IsLocked = false;                      
            DropCmds.Minus(cost.toVector(), _dropPosition);
            ResourceCmds.Process(cost, true);

            _slot.Timestamp = ServerTime.CurrentTime;
            _slot.State = BoxSlotStates.COMPLETE;
            BoxSignals.SlotStateChanged.dispatch(_slotIndex);
            BoxSignals.SlotWorkComplete.dispatch(_slotIndex);

            BoxCmds.Collect(_slotIndex);
        }
        #endregion        
    }
}
