/*
 * Opens the shop window by getting the shop window data from UIDataUtils and passing it to
 * UIRootManager.Open.
 */
using Glib.utils.commands;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.gui.utils;

namespace Brirerix.modules.shop.com
{
    public class CmdShopOpen : ICommand
    {
        [Mivotix.Di.Inject]
        public IUIRootManager UIRootManager;
        [Mivotix.Di.Inject]
        public UIDataUtils UIDataUtils;
        public CmdShopOpen()
        {
        }

        public void execute()
        {
            var uiData = UIDataUtils.ShopWindowData();

            UIRootManager.Open(uiData);
        }
    }
}
