/*
 * Speeds up a crafting slot for a cost based on time already spent. The player is charged through
 * ResourceCmds.CheckAndBuy, and on success a skip request goes to the server. A positive time in
 * the reply leaves the slot crafting with a shifted timestamp. Otherwise the returned cost is
 * applied, the timer removed, the slot marked COMPLETE and the rewards collected.
 */
namespace Brirerix.controller.box
{
    using Mivotix.Di;
    using UnityEngine;

    using global::Glib.utils.commands;

    using Brirerix.model.proxy;
    using Brirerix.model.provider;
    using Brirerix.net;
    using Brirerix.confs;
    using Brirerix.modules.resource;
    using Brirerix.net.bridge;
    using Brirerix.model.box;
    using Brirerix.items;
    using Brirerix.controller.drop;
    using Brirerix.controller.app;
    using Brirerix.controller.storage;

    public class CmdBoxSkip:Command
    {        
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public ISkipProvider SkipProvider;
        [Inject] public IServerTime ServerTime;
        [Inject] public IResourceCmds ResourceCmds;
        [Inject] public INetBridge_Box Srv;
        [Inject] public IBoxCmds BoxCmds;
        [Inject] public BoxSignals BoxSignals;
        [Inject] public IDropCmds DropCmds;
        [Inject] public ILockCmds LockCmds;
        #endregion


        #region PARAMS
        int _slotIndex;
        BoxSlotModel _slot;
        RectTransform _dropPosition;
        public CmdBoxSkip Init(int slotIndex, RectTransform dropPosition)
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
            // Only CRAFT_WORK slots can be skipped, because START_WORK slots use CmdBoxForceCraft.
            if (_slot.State != BoxSlotStates.CRAFT_WORK)
                return;
            
            if (_slot.IsLocked == true)
                return;
            
            _slot.IsLocked = true;

            BoxItemInfo boxInfo = BoxProxy.GetBoxItemInfo(_slot.BoxId);
            // The price depends on elapsed time, so it goes down as the craft progresses.
            ItemPoint cost = SkipProvider.GetSkipCostByElapsed(boxInfo.Time, ServerTime.CurrentTime - _slot.Timestamp, boxInfo.SkipId);

            ResourceCmds.CheckAndBuy(cost, NERTypes.BOX_SKIP, onComplete, onFail);
        }

        void onFail()
        {
            _slot.IsLocked = false;
        }

        int _lockId;
        void onComplete()
        {
            _lockId = LockCmds.Lock();
            BoxItemInfo boxInfo = BoxProxy.GetBoxItemInfo(_slot.BoxId);
            // The cost is recomputed at the moment of purchase, so it can differ from the price
            // checked in execute if time has passed.
            ItemPoint cost = SkipProvider.GetSkipCostByElapsed(boxInfo.Time, ServerTime.CurrentTime - _slot.Timestamp, boxInfo.SkipId);

            Srv.SkipCraft(_slot.Index, _slot.BoxId, cost).addOnce(requestComplete);

        }
        #endregion


        #region SERVER
        void requestComplete(int time, ItemPoint cost)
        {            
            LockCmds.Unlock(_lockId);
            _slot.IsLocked = false;
            if (time > 0)
            {                
                // In this branch the time handler was never removed, so it keeps polling against
                // the later timestamp.
                _slot.Timestamp += time;                
            }
            else
            {
                // The charge uses the cost the server sent back, not the one computed locally.
                ResourceCmds.Process(cost, true);               
                DropCmds.Minus(cost.toVector(), _dropPosition);
                BoxCmds.RemoveTimeHandler(_slotIndex);                
                _slot.Timestamp = ServerTime.CurrentTime;
                _slot.State = BoxSlotStates.COMPLETE;                

                BoxSignals.SlotStateChanged.dispatch(_slotIndex);
                BoxSignals.SlotWorkComplete.dispatch(_slotIndex);

                // Collect runs last because it needs the slot unlocked and COMPLETE.
                BoxCmds.Collect(_slotIndex);
            }
        }
        #endregion            
    }
}
