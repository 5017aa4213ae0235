/*
 * A module config that reports itself as the main module.
 */
namespace Brirerix.confs {

    public class MainModuleInfo : ObjectModuleInfo {
        public MainModuleInfo() {

        }

        public override bool IsMainModule() { return true; }
    }
}
