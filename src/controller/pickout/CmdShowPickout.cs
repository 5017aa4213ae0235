/*
 * Opens the pickout window. Init stores the data, and execute gets root data from UIDataUtils for
 * the data's AssetName, attaches the data itself and opens it. Init must run first, because
 * execute reads _data.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.controller.pickout
{
    public class CmdShowPickout : global::Glib.utils.commands.ICommand
    {
        [Inject] public IUIRootManager UiRootManager;
        [Inject] public UIDataUtils UIDataUtils;

        private PickoutData _data;

        public CmdShowPickout()
        {
        }

        public void execute()
        {
            var rootData = UIDataUtils.PickoutData(_data.AssetName);
            rootData.Data = _data;
            UiRootManager.Open(rootData);
        }

        public CmdShowPickout Init(PickoutData data)
        {
            _data = data;
            return this;
        }
    }
}
