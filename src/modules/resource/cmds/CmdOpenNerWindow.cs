/*
 * Opens the NER window for the given items in one of two modes. When BuyElementProxy is null or
 * its IsAccept is set, it uses the normal header and description keys with buying allowed.
 * Otherwise it uses the "not available" keys and sets BuyAvailable to false. Both modes take the
 * same base window data from UIDataUtils.NerWindowData.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.modules.resource.cmds {
    public class CmdOpenNerWindow : ICommand {
        [Inject] public IUIRootManager ui;
        [Inject] public IItemInfoProvider itemsInfo;
        [Inject] public UIDataUtils UIDataUtils;
        private List<ItemPoint> _items;

        public CmdOpenNerWindow Init(List<ItemPoint> items) {
            // The list is kept by reference, not copied.
            _items = items;

            return this;
        }

        public void execute() {
            // A missing proxy is treated as allowing the purchase.
            if (itemsInfo.BuyElementProxy == null || itemsInfo.BuyElementProxy.IsAccept) {
                var uiRootData = UIDataUtils.NerWindowData();
                uiRootData.Data = new gui.controls.ner.NerWindowData() {
                    nerItems = _items,
                    HeaderKey = "WindowNer.HeaderNormal",
                    DescriptionKey = "WindowNer.DescriptionNormal",
                    BuyAvailable = true
                };
                ui.Open(uiRootData);
            } else {
                var uiRootData = UIDataUtils.NerWindowData();
                uiRootData.Data = new gui.controls.ner.NerWindowData() {
                    nerItems = _items,
                    HeaderKey = "WindowNer.HeaderNotAvailable",
                    DescriptionKey = "WindowNer.DescriptionNotAvailable",
                    BuyAvailable = false
                };
                ui.Open(uiRootData);
            }
        }
    }
}
