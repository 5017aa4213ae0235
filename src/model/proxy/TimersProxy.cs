/*
 * Holds timer models by uid along with an IsActive flag, and looks them up either strictly or
 * leniently.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.model.proxy.timers;

namespace Brirerix.model.proxy {
    public class TimersProxy
    {
        public bool IsActive;
        
        public Dictionary<int, TimerModel> TimerModels = new Dictionary<int, TimerModel>();

        public bool ContainsTimerModel(int uid)
        {
            return TimerModels.ContainsKey(uid);
        }

        public TimerModel GetTimerModel(int uid, bool strong = false)
        {
            // Unlike the shop lookups, strict checking is off by default here.
            if (strong && !TimerModels.ContainsKey(uid))
            {
                throw new ArgumentException(string.Format("!TimerModels.ContainsKey{0}", uid));
            }
            return TimerModels.Get(uid);
        }

        public bool IsTimerActive(int uid){
            TimerModel model = GetTimerModel(uid);
            // A timer counts as active only when the lookup yields a model whose IsStarted is set.
            return model != null && model.IsStarted;
        }
    }
}
