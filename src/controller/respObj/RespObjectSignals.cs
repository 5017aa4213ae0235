/*
 * Three signals, each carrying the affected RespObjectModel; subscribers hear of state changes,
 * skips and handling.
 */
using Brirerix.model.proxy.respObj;
using org.osflash.signals;

namespace Brirerix.controller.respObj {
    public class RespObjectSignals {
        public Signal<RespObjectModel> OnStateChanged = new Signal<RespObjectModel>();
        public Signal<RespObjectModel> OnSkip = new Signal<RespObjectModel>();
        public Signal<RespObjectModel> OnHandle = new Signal<RespObjectModel>();
    }
}
