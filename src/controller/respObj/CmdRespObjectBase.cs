/*
 * Base for respawn commands: Init stores the model that execute reads and returns the command for
 * chaining.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.respObj;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjectBase : Command {
        protected RespObjectModel _model;

        public CmdRespObjectBase Init(RespObjectModel model) {
            _model = model;
            return this;
        }
    }
}
