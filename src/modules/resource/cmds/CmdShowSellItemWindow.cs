/*
 * Opens the sell window for an item that the real store holds at least one of. The item itself
 * becomes the window data. When a RectTransform is given, the window is placed at its world
 * position; otherwise it keeps whatever position SellItemWindowData sets.
 */
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.utils;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.modules.resource.cmds {
    public class CmdShowSellItemWindow : Command {
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IUIRootManager UIRootManager;
        
        private ItemPoint _item;
        private RectTransform _position;
        
        public CmdShowSellItemWindow Init(ItemPoint item, RectTransform position) {
            _item = item;
            _position = position;
            return this;
        }

        public override void execute() {
            base.execute();
            // A null item or a stored count of 0 or less opens nothing.
            if (_item == null || ResourceProxy.RealStore.GetCount(_item) <= 0) return;

            var uiRootData = UIDataUtils.SellItemWindowData();
            uiRootData.Data = _item;
            if (_position != null) {
                uiRootData.Position = _position.position;
            }

            UIRootManager.Open(uiRootData);
        }
    }
}
