/*
 * Slot-limited label info that adds nothing to LabelInfo_Slotable.
 */
using Brirerix.items;

namespace Brirerix.confs.labels {
    public class LabelInfo_Balancer : LabelInfo_Slotable {
		public LabelInfo_Balancer() {

		}
	}

}
