/*
 * Shows awarded items in the box opening window. The items are sorted with the Cards sorter. If
 * the window is already open, the items are appended to it; otherwise a new window is opened with
 * the items and the asset. In both cases DropCmds.Fake then receives the same list.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.gui;
using Brirerix.gui.controls.box;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.controller.drop
{
    public class DropBox : ICommand
    {
        [Inject] public UIRootMngProxy UIProxy;
        [Inject] public IUIRootManager UiRootManager;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IItemInfoProvider ItemInfoProvider;
        [Inject] public IDropCmds DropCmds;

        private List<ItemPoint> _itemPoints;
        private AssetLink _assetData;

        public DropBox Init(List<ItemPoint> items, AssetLink assetData)
        {
            _itemPoints = items;
            _assetData = assetData;

            return this;
        }
        
        public void execute()
        {
            ItemInfoProvider.Sort(_itemPoints, ItemSorters.Cards);
            // Reusing an already open window means several awards in a row are merged into one
            // window instead of opening another.
            var uiBoxOpenWindow = UIProxy.GetOpenedMediator("BoxOpenWindow") as UiBoxOpenWindow;
            if (uiBoxOpenWindow != null)
            {
                uiBoxOpenWindow.AppendAward(_itemPoints);
            }
            else
            {
                var data = UIDataUtils.BoxOpenWindowData();
                data.Data = new UIBoxOpenWindowData
                {
                    AssetData = _assetData.IsNull() ? AssetLink.GameObjectFactoryMethod("ui_chest_simple", "ChestAnimSimple") : _assetData,
                    Awards = _itemPoints
                };
                UiRootManager.Open(data);
            }
            
            // Runs whether the window was reused or newly opened.
            DropCmds.Fake(_itemPoints);
        }
    }
}
