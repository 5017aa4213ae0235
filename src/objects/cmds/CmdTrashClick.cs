/*
 * Handles a click on a trash object. Locked objects are ignored, and objects whose main condition
 * fails get decline info. Otherwise the object is harvested at once, unless popups are allowed and
 * an input item with a non-zero count is required, in which case a trash popup opens with the
 * model.
 */
using Glib.utils.commands;
using Brirerix.controller.trash;
using Brirerix.gui.utils;
using Brirerix.gui.core;
using Brirerix.gameObjs.trash;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdTrashClick : ICommand {
        [Inject]
        public TrashCmds TrashCmds;

        [Inject]
        public UIDataUtils UIDataUtils;

        [Inject]
        public IUIRootManager ui;

        [Inject]
        public IObjectCmds ObjectCmds;

        private BrirerixObjectModel _model;
        private bool _usePopup;

        public CmdTrashClick()
        {
        }

        /// <summary>
        /// usePopup defaults to true; passing false always leads to a direct harvest.
        /// </summary>
        public CmdTrashClick Init(BrirerixObjectModel model, bool usePopup = true)
        {
            _usePopup = usePopup;
            _model = model;
            return this;
        }

        public void execute()
        {
            if (_model.IsLocked)
            {
                return;
            }

            if (_model.Info.MainModuleInfo.CheckCondition())
            {
                // This is null when the main module isn't TrashInfo or has no input item, and
                // either case leads to a direct harvest.
                ItemPoint itemPoint = (_model.Info.MainModuleInfo as TrashInfo)?.InputItem;

                if (!_usePopup || itemPoint == null || (itemPoint.count == 0))
                {
                    TrashCmds.Harvest(_model, true);
                }
                else
                {
                    var popupData = UIDataUtils.TrashPopupData();
                    popupData.Data = _model;
                    ui.Open(popupData);
                }
            }
            else
            {
                ObjectCmds.ShowDeclineInfo(_model);
            }
        }
    }
}
