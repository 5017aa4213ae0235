/*
 * One skip cost; time stays -1 when the XML omits it.
 */
using Brirerix.items;

namespace Brirerix.confs.utils {
    public class SkipCost {
        public int cost;

        public int time = -1;
    }
}
