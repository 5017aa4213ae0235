/*
 * Removes the time handler for a slot through BoxTimeHandlerManager. Unlike adding a handler, this
 * does not check the slot's state or lock.
 */
namespace Brirerix.controller.box
{
    using Mivotix.Di;
    using global::Glib.utils.commands;

    using Brirerix.model.proxy;
    using Brirerix.model.box;

    public class CmdBoxRemoveTimeHandler:Command
    {
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public IInjector Injector;
        [Inject] public BoxTimeHandlerManager BoxTimeHandlerManager;
        #endregion


        #region PARAMS
        int _slotIndex;
        BoxSlotModel _slot;
        public CmdBoxRemoveTimeHandler Init(int slotIndex)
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
            BoxTimeHandlerManager.Remove(_slot);
        }
        #endregion
    }
}
