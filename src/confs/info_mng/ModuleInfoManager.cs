/*
 * Base module info manager whose only state is an activation trigger that can be read and set.
 */
namespace Brirerix.confs.info_mng {
    public class ModuleInfoManager : IModuleInfoManager {
		public ModuleInfoManager() {

		}

		private TriggerInfo _activate_trigger;
		public virtual TriggerInfo activate_trigger { get { return _activate_trigger; } set { _activate_trigger = value; } }
    }

}
