/*
 * Puts a box item into the first empty slot, moves it to START_WORK and announces the change.
 * Result is true only when a slot was filled.
 */
namespace Brirerix.controller.box
{
    using System;
    using Mivotix.Di;
    using global::Glib.utils.commands;

    using Brirerix.model.proxy;
    using Brirerix.items;
    using Brirerix.net;
    using Brirerix.model.box;

    public class CmdBoxAddTask:Command
    {
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public IServerTime ServerTime;
        [Inject] public BoxSignals BoxSignals;
        #endregion


        #region PARAMS
        ItemPoint _item;
        public bool Result;

        public CmdBoxAddTask Init(ItemPoint item)
        {
            _item = item;
            return this;
        }
        #endregion


        #region COMMAND
        public override void execute()
        {
            base.execute();
            Result = false;
            // A count of zero is still accepted, and only negative counts are rejected.
            if (_item == null || _item.type != ItemTypes.BOX || _item.count<0)
                return;

            if (BoxProxy.IsActivated == false)
                return;

            var slot = BoxProxy.GetSlotByState(BoxSlotStates.EMPTY);
            if (slot == null)
                return;

            Result = true;

            slot.BoxId = _item.id;
            slot.Timestamp = ServerTime.CurrentTime;
            // START_WORK is not CRAFT_WORK, so no time handler is attached here.
            slot.State = BoxSlotStates.START_WORK;

            // Records which slot was just filled, for other code to read.
            BoxProxy.GettedSlot = slot.Index;
            BoxSignals.SlotStateChanged.dispatch(slot.Index);
        }        
        #endregion
    }
}
