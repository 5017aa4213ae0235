/*
 * Shared holder for the users area activation trigger, written by UsersAreaInfoParser and read
 * through triggerInfo.
 */
using Brirerix.modules;

namespace Brirerix.confs {
    public class UsersAreaInfo{
        private TriggerInfo _triggerInfo;
        
        public virtual TriggerInfo triggerInfo {
            get {
                return _triggerInfo;
            }

            set {
                _triggerInfo = value;
            }
        }
    }
}
