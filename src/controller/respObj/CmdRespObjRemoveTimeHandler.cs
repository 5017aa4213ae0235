/*
 * Takes a respawn object off RespObjectProxy's waiting list.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy.respObj;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjRemoveTimeHandler : Command {
        [Inject] public RespObjectProxy RespObjectProxy;
        private RespObjectModel _model;

        public CmdRespObjRemoveTimeHandler Init(RespObjectModel model) {
            _model = model;
            return this;
        }

        public override void execute() {
            base.execute();
            // Callers pass the results of as casts, so a null model is possible and is ignored.
            if (_model == null) {
                return;
            }

            RespObjectProxy.RemoveWaiting(_model);
        }
    }
}
