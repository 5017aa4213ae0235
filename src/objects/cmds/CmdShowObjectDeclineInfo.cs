/*
 * Shows why an object can't be used. If an announcement id exists for the object's info id, that
 * announcement is shown with the level from the main module's main condition; otherwise a
 * not-available fly message appears. Init stores the model, and Execute does nothing when the
 * model is null.
 */
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.conditions.utils;
using Brirerix.controller.utils;
using Brirerix.model.proxy;
using Brirerix.modules;
using Brirerix.Glib.utils.commands;
using Brirerix.controller;
using Mivotix.Di;

namespace Brirerix.objects.cmds  
{
    public class CmdShowObjectDeclineInfo : ICom  {
        [Inject]
        public IUtilsCmds UtilsCmds;

        [Inject]
        public UtilsProxy UtilsProxy;

        [Inject]
        public FlyMessageCmds FlyMessageCmds;

        BrirerixObjectModel _objectModel;

        public CmdShowObjectDeclineInfo()
        {
        }

        public CmdShowObjectDeclineInfo Init(BrirerixObjectModel objectModel) {
            _objectModel = objectModel;
            return this;

        }

        public void Execute() {
            if (_objectModel == null) {
                return;
            }
            int anonsId = UtilsProxy.GetAnonsIdByBrirerixObjectId(_objectModel.Info.Id);

            // -1 is the lookup's result for an info id with no announcement.
            if(anonsId == -1){
                FlyMessageCmds.FlyMessageObjectNotAvailable(_objectModel);
            }
            else{
                UtilsCmds.ShowAnons(anonsId, ConditionsUtils.GetLevel(_objectModel.Info.MainModuleInfo.MainCondition));
            }

        }
    }
}
