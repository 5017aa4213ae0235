using System.Collections.Generic;
using Glib.utils;
using Brirerix.model.proxy.respObj;
using Brirerix.model.proxy.timers;
using Brirerix.objects;

namespace Brirerix.controller.respObj {
    /// <summary>
    /// Objects waiting for their regrow timer, keyed by the timer's uid.
    /// </summary>
    public class RespObjectProxy {
        private readonly Dictionary<int, RespObjectModel> _waiting = new Dictionary<int, RespObjectModel>();

        /// <summary>
        /// Without a timer model the object's own timer uid is the key.
        /// </summary>
        public void AddWaiting(RespObjectModel model, TimerModel timer) {
            RemoveWaiting(model);
            _waiting[timer != null ? timer.Uid : model.TimerUid] = model;
        }

        public void RemoveWaiting(RespObjectModel model) {
            foreach (KeyValuePair<int, RespObjectModel> pair in new List<KeyValuePair<int, RespObjectModel>>(_waiting)) {
                if (pair.Value == model) _waiting.Remove(pair.Key);
            }
        }

        public bool Contains(BrirerixObjectModel model) {
            return model != null && _waiting.ContainsValue(model as RespObjectModel);
        }

        public RespObjectModel GetWaitObject(int timerUid) {
            return _waiting.Get(timerUid);
        }
    }
}
