/*
 * Creates and registers one BoxTimeHandler for a crafting, unlocked slot. Nothing is created if
 * the manager already tracks that slot.
 */
namespace Brirerix.controller.box
{
    using Mivotix.Di;
    using global::Glib.utils.commands;

    using Brirerix.model.proxy;
    using Brirerix.model.box;

    public class CmdBoxAddTimeHandler:Command
    {
        #region INJECT
        [Inject] public BoxProxy BoxProxy;
        [Inject] public IInjector Injector;
        [Inject] public BoxTimeHandlerManager BoxTimeHandlerManager;
        #endregion


        #region PARAMS
        int _slotIndex;
        BoxSlotModel _slot;
        public CmdBoxAddTimeHandler Init(int slotIndex)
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
            if (_slot.IsLocked == true)
                return;

            if (_slot.State != BoxSlotStates.CRAFT_WORK)
                return;

            if (BoxTimeHandlerManager.Contains(_slot) == true)
                return;

            BoxTimeHandler handler = new BoxTimeHandler()
            {
                Slot = _slot
            };
            // Injection must come before Init, which uses the injected timer, server time and
            // proxy.
            Injector.InjectInto(handler);

            // The handler is registered before Init because Init may reach ActualTime right away,
            // and ActualTime removes the handler through the manager.
            BoxTimeHandlerManager.Add(handler);            
            handler.Init();
        }     
        #endregion
    }
}
