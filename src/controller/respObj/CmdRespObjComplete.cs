/*
 * Auto-harvests a completed respawn object when its info enables AutoComplete; otherwise it waits
 * for a click.
 */
using Brirerix.objects;
using Brirerix.objects.cmds;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjComplete : CmdRespObjectBase {
        [Inject] public RespObjCmds RespObjCmds;
        
        public override void execute() {
            base.execute();
            if (_model.IsDestroyed || _model.State != RespModuleConst.STATE_COMPLITE) {
                return;
            }

            if (_model.RespObjectInfo.AutoComplete) {
                RespObjCmds.Handle(_model);
            }
        }
    }
}
