/*
 * Resource limit value, paired with the Id from AbstractInfo under which ParserUtils stores it.
 */
using Brirerix.items;

namespace Brirerix.confs.utils {
    public class ResLimitInfo : AbstractInfo {

        private int _limit;

        public virtual int limit {
            get { return _limit; }
            set { _limit = value; }
        }

    }
}
