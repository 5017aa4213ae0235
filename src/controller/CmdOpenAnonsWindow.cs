/*
 * Opens the anons window for one anons entry. Init resolves the model by id through UtilsProxy and
 * stores the target level. Execute wraps both in a UIWindowAnonsData and hands it to the UI root
 * manager, so Init must run before Execute.
 */
using Brirerix.gui.controls.anons;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.anons;
using Mivotix.Di;

namespace Brirerix.controller
{
    public class CmdOpenAnonsWindow : ICom
    {
        [Inject] public UtilsProxy    UtilsProxy;
        [Inject] public UIDataUtils   UIDataUtils;
        [Inject] public IUIRootManager UIRootManager;

        private AnonsModel _anonsModel;
        private int _targetLevel = -1;

        public CmdOpenAnonsWindow()
        {
        }

        public CmdOpenAnonsWindow Init(int anonsId, int targetLevel = -1)
        {
            // This may yield null for an unknown id, and Execute then opens nothing.
            _anonsModel = UtilsProxy.GetAnons(anonsId);
            _targetLevel = targetLevel;
            return this;
        }

        public void Execute()
        {
            if (_anonsModel != null)
            {
                var data = UIDataUtils.AnonsWindowData();
                data.Data = new UIWindowAnonsData() {
                    AnonsModel = _anonsModel,
                    Level = _targetLevel,
                };
                UIRootManager.Open(data);
            }
        }
    }
}
