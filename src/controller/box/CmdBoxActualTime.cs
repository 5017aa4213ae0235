/*
 * Asks the server whether a crafting slot has finished once the local timer says its time is up.
 * The slot is locked, and its timer removed, while the request is pending. The reply either moves
 * the slot's timestamp forward and re-arms the timer, or marks the slot COMPLETE and dispatches
 * signals.
 */
namespace Brirerix.controller.box
{
    using System;
    using Mivotix.Di;    
    using global::Glib.utils.commands;
    
    using Brirerix.model.proxy;
    using Brirerix.net;
    using Brirerix.model.box;
    using Brirerix.net.bridge;

    public class CmdBoxActualTime:Command
    {
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public IServerTime ServerTime;
        [Inject] public INetBridge_Box Srv;
        [Inject] public IBoxCmds BoxCmds;
        [Inject] public BoxSignals BoxSignals;
        #endregion


        #region PARAMS
        int _slotIndex;
        public CmdBoxActualTime Init(int slotIndex)
        {
            _slotIndex = slotIndex;
            return this;
        }

        BoxSlotModel _slot;
        #endregion


        #region COMMAND
        public override void execute()
        {
            base.execute();

            if (BoxProxy.IsActivated == false)
                return;

            _slot = BoxProxy.GetSlotModel(_slotIndex, true);

            if (_slot.IsLocked == true)
                return;

            if (_slot.State != BoxSlotStates.CRAFT_WORK)
                return;

            // The elapsed time is checked again because this command can also be called directly,
            // not only from BoxTimeHandler.
            if (ServerTime.CurrentTime - _slot.Timestamp < BoxProxy.GetBoxItemInfo(_slot.BoxId).Time)
                return;

            // The timer is removed so it cannot fire again while the request is pending.
            BoxCmds.RemoveTimeHandler(_slotIndex);

            _slot.IsLocked = true;
            Srv.ActualCraft(_slot.Index, _slot.BoxId).addOnce(requestComplete);
        }        
        #endregion


        #region SERVER
        void requestComplete(int time)
        {            
            // The slot is unlocked before AddTimeHandler, which does nothing for a locked slot.
            _slot.IsLocked = false;
            if (time > 0)
            {                
                // A positive time means the server says the craft is not done yet. With Timestamp
                // 1000 and a reply of 20, the timestamp becomes 1020 and the timer waits that much
                // longer.
                _slot.Timestamp += time;
                BoxCmds.AddTimeHandler(_slotIndex);
            }
            else
            {
                _slot.Timestamp = ServerTime.CurrentTime;
                _slot.State = BoxSlotStates.COMPLETE;
                BoxSignals.SlotWorkComplete.dispatch(_slotIndex);
                BoxSignals.SlotStateChanged.dispatch(_slotIndex);
            }
        }       
        #endregion
    }
}
