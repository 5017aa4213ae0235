/*
 * Polls one crafting slot on every GlobalTimer tick and calls BoxCmds.ActualTime once the box's
 * craft time has elapsed. Init must come after injection and after Slot is set. Destroy removes
 * the tick subscription.
 */
namespace Brirerix.controller.box
{
    using System;
    using Mivotix.Di;

    using Brirerix.utils;
    using Brirerix.net;
    using Brirerix.model.proxy;
    using Brirerix.model.box;

    public class BoxTimeHandler
    {
        #region INJECT
        [Inject] public IGlobalTimer GlobalTimer;
        [Inject] public IServerTime ServerTime;
        [Inject] public BoxProxy BoxProxy;
        [Inject] public IBoxCmds BoxCmds;
        #endregion


        #region MAIN
        public BoxSlotModel Slot;
        /// <summary>
        /// Throws unless Slot is set and crafting. The first check runs immediately, so a craft
        /// that finished while offline is handled without waiting for a tick.
        /// </summary>
        public void Init()
        {
            if (Slot == null)
                throw new Exception("Slot==null!");

            if (Slot.State != BoxSlotStates.CRAFT_WORK)
                throw new Exception("Slot.State!=BoxSlotStates.CRAFT_WORK! Slot.State=" + Slot.State);

            GlobalTimer.onTick.add(onTick);
            onTick();        
        }

        void onTick()
        {
            // A locked slot is waiting on a server reply, so no further request is made.
            if (Slot.IsLocked == true)
                return;

            // For example, with Timestamp 1000, box Time 300 and current time 1300, the elapsed
            // 300 is at least 300, so ActualTime fires.
            if (ServerTime.CurrentTime - Slot.Timestamp >= BoxProxy.GetBoxItemInfo(Slot.BoxId).Time)
                BoxCmds.ActualTime(Slot.Index);
        }

        public void Destroy()
        {
            GlobalTimer.onTick.remove(onTick);
        }
        #endregion
    }
}
