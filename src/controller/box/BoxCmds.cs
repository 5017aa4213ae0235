/*
 * Gives box actions a single entry point. Each method takes a command from the injector, passes
 * its arguments through the command's Init, and executes it. Most results arrive later through
 * BoxSignals, because the commands behind them wait on server replies. SetBoxInSlot is the one
 * that returns a value directly, since CmdBoxAddTask finishes without a server call.
 */
namespace Brirerix.controller.box
{
    using UnityEngine;

    using Mivotix.Di;

    using Glib.utils.commands;

    using Brirerix.gui.core;
    using Brirerix.items;

    public class BoxCmds : IBoxCmds
    {
        #region INJECT
        [Inject] public IInjector Injector;
        [Inject] public IUIRootManager UiRootManager;
        #endregion


        #region IMPLEMENT
        public void Init() { Injector.GetInstance<CmdBoxInit>().execute(); }
        public void Activate() { Injector.GetInstance<CmdBoxActivate>().execute(); }
        public void Collect(int slotIndex) { Injector.GetInstance<CmdBoxCollect>().Init(slotIndex).execute(); }
        /// <summary>
        /// The result can be read straight after execute because placing a box in a slot changes
        /// only local state.
        /// </summary>
        public bool SetBoxInSlot(ItemPoint item) { var cmd = Injector.GetInstance<CmdBoxAddTask>().Init(item); cmd.execute(); return cmd.Result; }
        public void ForceCraft(int slotIndex, RectTransform dropPosition) { Injector.GetInstance<CmdBoxForceCraft>().Init(slotIndex, dropPosition).execute(); }
        public void Skip(int slotIndex, RectTransform dropPosition) { Injector.GetInstance<CmdBoxSkip>().Init(slotIndex, dropPosition).execute(); }
        public void RemoveTimeHandler(int slotIndex) { Injector.GetInstance<CmdBoxRemoveTimeHandler>().Init(slotIndex).execute(); }
        public void AddTimeHandler(int slotIndex) { Injector.GetInstance<CmdBoxAddTimeHandler>().Init(slotIndex).execute(); }
        public void StartCraft(int slotIndex) { Injector.GetInstance<CmdBoxStartCraft>().Init(slotIndex).execute(); }
        public void ActualTime(int slotIndex) { Injector.GetInstance<CmdBoxActualTime>().Init(slotIndex).execute(); }
        public void ShowUI() { Injector.GetInstance<CmdBoxShowUI>().execute(); }
        public void SlotClicked(int slotIndex, Transform position) { Injector.GetInstance<CmdBoxSlotClicked>().Init(slotIndex, position).execute(); }        
        #endregion

        public void CloseBoxPopup()
        {
            // The popup is identified by its registered UI name.
            UiRootManager.Close("BoxPopup");
        }
    }
}
