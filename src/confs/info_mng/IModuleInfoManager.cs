/*
 * Holds an activate_trigger, a TriggerInfo that can be read and replaced.
 */
namespace Brirerix.confs.info_mng {
    public interface IModuleInfoManager {
        TriggerInfo activate_trigger { get; set; }
    }
}
