/*
 * Object module info with a virtual setPropertyTo hook whose body here is empty.
 */
namespace Brirerix.confs {
	public class PropertyModuleInfo : ObjectModuleInfo {
		public PropertyModuleInfo():base() {
		}

		public virtual void setPropertyTo(ObjectInfo info) {
		}
	}
}
