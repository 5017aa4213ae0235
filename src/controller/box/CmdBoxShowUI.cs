/*
 * Opens or closes the balancer window on its Boxes tab, and only after the box feature is
 * activated.
 */
namespace Brirerix.controller.box
{
    using Mivotix.Di;
    using global::Glib.utils.commands;
    using Brirerix.gui.core;
    using Brirerix.gui.controls.balancer;
    using Brirerix.gui.utils;
    using Brirerix.model.proxy;

    public class CmdBoxShowUI:Command
    {
        #region INJECT
        [Inject] public IUIRootManager UIRootManager;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public BoxProxy BoxProxy;
        #endregion



        #region COMMAND
        public override void execute()
        {
            base.execute();

            if (BoxProxy.IsActivated == false)
                return;

            UIRootData uiData = UIDataUtils.BalancerWindowData();
            uiData.Data = UIBalancerWindowMainState.Boxes;
            // Toggle closes the window if it is already showing.
            UIRootManager.Toggle(uiData);
        }
        #endregion



    }
}
